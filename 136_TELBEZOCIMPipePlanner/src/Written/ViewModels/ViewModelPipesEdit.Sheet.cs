using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Controls;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;

namespace TELBEZO.CIM.PipePlanner.ViewModels
{
    /// <summary>
    /// The sheet of the edit window: its columns (one per property, the part id in column 0), its rows (one per part,
    /// below the header row), their formats, and the cell, key and menu handlers (written: no piece holds them).
    /// </summary>
    internal partial class ViewModelPipesEdit
    {
        #region Columns

        /// <summary>Adds the properties that the sheet does not show yet as columns.</summary>
        private void InsertPropertyItems(List<PropertyItem> propertyItems)
        {
            var headers = Common.GetHeaderColumnNames(ActiveWorksheet);
            var newItems = propertyItems.Where(p => !headers.Contains(GetColumnHeaderText(p))).Distinct().ToList();
            newItems.Where(p => !_sheetProperties.Contains(p)).ToList().ForEach(_sheetProperties.Add);
            if (newItems.Count > 0)
            {
                AddHeader(newItems, ActiveWorksheet);
            }
            UpdateVisibleColumns();
        }

        /// <summary>The sheet's properties without a column yet that the parts need to be identified (read-only ones).</summary>
        private List<PropertyItem> AddRequiredPropertyItems(List<PipeNetworkPart> parts) =>
            GetMissingColumns(parts).Where(p => p.IsReadOnly && !p.IsCustomProperty).ToList();

        /// <summary>The other sortable properties without a column, in their column order.</summary>
        private List<PropertyItem> SortPropertyItems(List<PipeNetworkPart> parts) =>
            GetMissingColumns(parts).Where(p => !(p.IsReadOnly && !p.IsCustomProperty) && p.IsSortable).OrderBy(p => p.ColOrder).ToList();

        /// <summary>The rest of the properties without a column.</summary>
        private List<PropertyItem> GetRemainingPropertyItems(List<PipeNetworkPart> parts) =>
            GetMissingColumns(parts).Where(p => !(p.IsReadOnly && !p.IsCustomProperty) && !p.IsSortable).ToList();

        private List<PropertyItem> GetMissingColumns(List<PipeNetworkPart> parts)
        {
            var headers = Common.GetHeaderColumnNames(ActiveWorksheet);
            return _sheetProperties.Where(p => !headers.Contains(GetColumnHeaderText(p))
                && (p.Type == NetworkType.Both || p.IsCustomProperty || parts.Any(part => part.Type == p.Type))).ToList();
        }

        /// <summary>Writes the headers in the given order and the rows again.</summary>
        private void ReOrderColumnSequence(List<PropertyItem> propertyItems, IWorksheet worksheet)
        {
            var ordered = propertyItems.Where(_sheetProperties.Contains).ToList();
            _sheetProperties.Clear();
            _sheetProperties.AddRange(ordered);
            worksheet.Cells.Clear();
            worksheet.Cells[0, 0].Value = Constants.PartIdText;
            Common.SetHeaderStyle(worksheet.Cells[0, 0]);
            int column = 1;
            foreach (var property in ordered.Where(IsOnSelectedTab))
            {
                worksheet.Cells[0, column].Value = GetColumnHeaderText(property);
                UpdateHeaderColumnColor(worksheet, column++, property);
            }
            PopulateWorksheet(false);
        }

        /// <summary>Writes the stored values of the changed properties into their columns.</summary>
        private void UpdateWorksheetColumns(List<PropertyItem> propertyItems, IWorksheet worksheet)
        {
            foreach (var propertyItem in propertyItems)
            {
                var header = FindHeaderCell(worksheet, propertyItem.DisplayName);
                if (header != null)
                {
                    RemoveColumn(worksheet, header.Column, propertyItem);
                }
            }
        }

        /// <summary>The header cell of the column named so, or null.</summary>
        private IRange GetColumOnIndex(IWorksheet worksheet, string columnName) => FindHeaderCell(worksheet, columnName);

        private string GetColumnHeaderText(PropertyItem propertyItem) => GetDisplayName(propertyItem);

        private PropertyItem GetPropertyItemByName(string displayName) => GetPropertyItem(displayName);

        private PropertyItem GetPropertItemByRange(IRange range) => GetPropertyItem(range);

        private PropertyItem GetCustomProperty(IRange range) => GetPropertyItem(range);

        private PropertyItem ReadPropertyFromSheet(int column) => GetPropertyFromColumn(column);

        /// <summary>The property of a header, or a new custom one for a header no property has.</summary>
        private PropertyItem CreatePropertyItem(string header) => GetPropertyItem(header) ?? new PropertyItem
        {
            Id = GetNewAttributeId(),
            Name = header,
            DisplayName = header,
            IsCustomProperty = true,
            Type = NetworkType.Both,
            Group = new ExpandableGroupName { Name = AttributeGroup.Custom }
        };

        /// <summary>Shows in the properties grid only the properties the sheet does not show.</summary>
        private void UpdateVisibleColumns()
        {
            foreach (var propertyItem in GetPropertyItems())
            {
                propertyItem.IsVisible = !_sheetProperties.Contains(propertyItem);
            }
            RaisePropertyChanged(nameof(PropertyGridListItemSource));
        }

        /// <summary>Orders the sheet's properties as given.</summary>
        private void SetVisibleProperties(List<PropertyItem> propertyItems)
        {
            var ordered = propertyItems.Where(_sheetProperties.Contains).ToList();
            _sheetProperties.RemoveAll(ordered.Contains);
            _sheetProperties.InsertRange(0, ordered);
            UpdateVisibleColumns();
        }

        /// <summary>Removes the properties' columns from the sheet and the properties from the sheet's list.</summary>
        private void RemoveDynamicAttribute(List<PropertyItem> propertyItems, IWorksheet worksheet)
        {
            foreach (var propertyItem in propertyItems.Where(p => p != null))
            {
                FindHeaderCell(worksheet, propertyItem.DisplayName)?.EntireColumn.Delete();
                _sheetProperties.Remove(propertyItem);
                if (_partsTable.Columns.Contains(propertyItem.DisplayName))
                    _partsTable.Columns.Remove(propertyItem.DisplayName);
            }
        }

        /// <summary>Removes the custom columns that hold no value (with their properties).</summary>
        private void RemoveInvalidCustomColumns(WorkbookView workbookView)
        {
            for (int column = workbookView.ActiveWorksheet.UsedRange.ColumnCount - 1; column > 0; column--)
            {
                var header = Convert.ToString(workbookView.ActiveWorksheet.Cells[0, column].Value);
                if (GetPropertyItem(header)?.IsCustomProperty == true)
                    RemovePipesEditEntireColumn(column, header);
            }
        }

        /// <summary>Forgets deleted fields: their properties and attributes.</summary>
        private void HandlePropertyData(List<PropertyItem> propertyItems)
        {
            GetPropertyItems().RemoveAll(p => propertyItems.Any(d => d.Id == p.Id));
            GetPartAttributes().RemoveAll(a => propertyItems.Any(d => d.Id == a.Id));
        }

        /// <summary>Removes the custom properties' columns and forgets their values.</summary>
        private void RemoveCustomPropertyFromPipes(List<PropertyItem> propertyItems)
        {
            propertyItems.Where(p => p != null && p.IsCustomProperty).ToList().ForEach(p => RemoveAttribute(p.DisplayName, true));
            GetPropertyItems().RemoveAll(p => p.IsCustomProperty && propertyItems.Contains(p));
            UpdateVisibleColumns();
        }

        /// <summary>Removes the columns of the range (the selection when none is given) and offers their properties again.</summary>
        public void CheckDataGridForDuplicates(IRange range, bool isRowIdAttribute)
        {
            range = range ?? GetWorkbookView().RangeSelection;
            if (range == null)
                return;
            var headers = Enumerable.Range(range.Column, range.ColumnCount)
                .Where(c => c > 0 && c < ActiveWorksheet.UsedRange.ColumnCount)
                .Select(c => Convert.ToString(ActiveWorksheet.Cells[0, c].Value))
                .Where(h => !string.IsNullOrEmpty(h)).Distinct().ToList();
            headers.ForEach(h => RemoveAttribute(h, true, isRowIdAttribute));
            UpdateVisibleColumns();
        }

        #endregion

        #region Rows

        /// <summary>Writes the sheet's rows: the parts of the current tab, in their order, from the parts table (read again from the drawing first when asked).</summary>
        private void PopulateWorksheet(bool readValues)
        {
            var parts = _sheetParts.Where(CanRowChange).ToList();
            if (readValues)
            {
                PopulateTables(_sheetProperties, parts.Where(IsPartIn3DModel).ToList());
            }
            int row = 1;
            foreach (var part in parts)
            {
                AddToDataTable(part);
                AddRow(ActiveWorksheet, row++, part);
            }
        }

        private void FillWorksheetRows() => PopulateWorksheet(true);

        /// <summary>Writes the sheet again: the headers of the current tab, then the rows.</summary>
        private void UpdateSpreadsheetGrid(bool readValues)
        {
            ActiveWorksheet.Cells.Clear();
            CreateHeaderColumns();
            PopulateWorksheet(readValues);
        }

        private void AutoPopulate() => PopulateWorksheet(true);

        /// <summary>Reads the parts' values into the parts table and adds their rows below the sheet's rows.</summary>
        private void PopulateTables(List<PipeNetworkPart> pipeNetworkParts)
        {
            PopulateTables(_sheetProperties, pipeNetworkParts.Where(IsPartIn3DModel).ToList());
            foreach (var part in pipeNetworkParts.Where(CanRowChange))
            {
                AddRow(ActiveWorksheet, ActiveWorksheet.UsedRange.RowCount, part);
            }
        }

        /// <summary>Gives the part a row in the parts table.</summary>
        private void AddToDataTable(PipeNetworkPart part)
        {
            if (_partsTable.Columns.Count == 0)
                PreparePipesEditWorkbook(ActiveWorksheet);
            if (_partsTable.Rows.Find(part.PipeNetworkPartId) == null)
            {
                var row = _partsTable.NewRow();
                row[0] = part.PipeNetworkPartId;
                _partsTable.Rows.Add(row);
                _partsTable.AcceptChanges();
            }
        }

        /// <summary>Writes the part's row from the parts table.</summary>
        private void PutPartInSheetRow(IWorksheet worksheet, int row, PipeNetworkPart part) => AddRow(worksheet, row, part);

        private PipeNetworkPart GetPartFromExcelRow(int row) => GetPartFromRow(row);

        /// <summary>Writes the rows again in the order of the given part ids.</summary>
        private void ReorderSheetRows(List<object> partIds)
        {
            int row = 1;
            foreach (var id in partIds)
            {
                var part = _sheetParts.FirstOrDefault(p => p.PipeNetworkPartId.ToString() == Convert.ToString(id));
                if (part != null && CanRowChange(part))
                {
                    AddRow(ActiveWorksheet, row++, part);
                }
            }
        }

        /// <summary>Puts the given parts (a template's rows) in the sheet, reading their values from the drawing when asked.</summary>
        private void UpdateRows(List<PipeNetworkPart> parts, bool readValues)
        {
            _sheetParts.Clear();
            _sheetParts.AddRange(parts);
            if (_partsTable.Columns.Count == 0)
                PreparePipesEditWorkbook(ActiveWorksheet);
            if (readValues)
                PopulateTables(_sheetProperties, parts.Where(IsPartIn3DModel).ToList());
            ResetWorksheet();
        }

        /// <summary>Writes the values of one column (the property with that header) for every row of the sheet.</summary>
        public void WriteToSheet(IWorksheet sheet, int columnIndex, string header, List<AttributeValue> attributeValues)
        {
            var propertyItem = GetPropertyItemByName(header);
            if (propertyItem == null)
                return;
            if (!_partsTable.Columns.Contains(header))
                _partsTable.Columns.Add(header);
            for (int row = 1; row < sheet.UsedRange.RowCount; row++)
            {
                var part = GetPartFromRow(row);
                var value = part == null ? null : attributeValues.FirstOrDefault(v => v.Handle == part.PipeNetworkPartId && v.PropertyItemId == propertyItem.Id);
                var dataRow = part == null ? null : _partsTable.Rows.Find(part.PipeNetworkPartId);
                if (value == null || dataRow == null)
                    continue;
                dataRow[header] = value.Value;
                Common.SetCellValueAndFormat(sheet.Cells[row, columnIndex], propertyItem, value.Value);
            }
            _partsTable.AcceptChanges();
        }

        #endregion

        #region Formats

        private void FormatSheet()
        {
            FormatAllDataStructureType(ActiveWorksheet);
            ColorCellsRange(ActiveWorksheet);
        }

        private void UpdateWorksheetFormatting() => FormatSheet();

        private void RefreshWorkbookSheets() => FormatSheet();

        /// <summary>Gives each column the number format of its property's data type.</summary>
        public void FormatAllDataStructureType(IWorksheet worksheet)
        {
            int rows = worksheet.UsedRange.RowCount;
            for (int column = 1; column < worksheet.UsedRange.ColumnCount && rows > 1; column++)
            {
                var propertyItem = GetPropertyItem(Convert.ToString(worksheet.Cells[0, column].Value));
                if (propertyItem == null)
                    continue;
                worksheet.Cells[1, column, rows - 1, column].NumberFormat =
                    propertyItem.DataType == AttributeDataType.DoubleAttribute ? "0." + new string('0', Math.Max(Extensions.GetPrecisionCount(), 1)) :
                    propertyItem.DataType == AttributeDataType.IntegerAttribute ? "0" : "@";
            }
        }

        /// <summary>Colours each column's cells as its property is read-only or editable.</summary>
        public void ColorCellsRange(IWorksheet worksheet)
        {
            for (int column = 1; column < worksheet.UsedRange.ColumnCount; column++)
            {
                var propertyItem = GetPropertyItem(Convert.ToString(worksheet.Cells[0, column].Value));
                if (propertyItem != null)
                {
                    UpdateHeaderColumnColor(worksheet, column, propertyItem);
                }
            }
        }

        /// <summary>Formats the header of the column and colours its cells as the property is read-only or editable.</summary>
        private void UpdateHeaderColumnColor(IWorksheet worksheet, int column, PropertyItem propertyItem)
        {
            Common.FormatHeaderCell(worksheet.Cells[0, column]);
            for (int row = 1; row < worksheet.UsedRange.RowCount; row++)
            {
                Common.SetCellStyle(worksheet.Cells[row, column], propertyItem.IsReadOnly, !propertyItem.IsReadOnly);
            }
        }

        private void FormatSelectedCells(IRange range, bool asHeader)
        {
            if (asHeader)
                Common.FormatHeaderCell(range);
            else
                Common.FormatCell(range);
        }

        /// <summary>Marks the cells of a calculated column that hold its least and its greatest value.</summary>
        private void SetMinMaxColors(int column, string header)
        {
            var values = Enumerable.Range(1, Math.Max(ActiveWorksheet.UsedRange.RowCount - 1, 0))
                .Select(row => (row, ok: double.TryParse(Convert.ToString(ActiveWorksheet.Cells[row, column].Value), out double value), value))
                .Where(v => v.ok).ToList();
            if (values.Count < 2)
                return;
            double min = values.Min(v => v.value), max = values.Max(v => v.value);
            foreach (var v in values.Where(v => v.value == min))
                ActiveWorksheet.Cells[v.row, column].Interior.Color = SpreadsheetGear.Color.FromArgb(198, 239, 206);
            foreach (var v in values.Where(v => v.value == max && max != min))
                ActiveWorksheet.Cells[v.row, column].Interior.Color = SpreadsheetGear.Color.FromArgb(255, 199, 206);
        }

        /// <summary>
        /// Makes the column's cells read-only for the parts its property does not belong to (a pipe property on a
        /// structure's row, or, for a dynamic column, a part without a value), clearing them when asked.
        /// </summary>
        private void SetReadOnlyForUnAssociatedColumns(string header, bool clearValues, bool isDynamicColumn = false)
        {
            var propertyItem = GetPropertyItem(header);
            var headerCell = FindHeaderCell(ActiveWorksheet, header);
            if (propertyItem == null || headerCell == null)
                return;
            for (int row = 1; row < ActiveWorksheet.UsedRange.RowCount; row++)
            {
                var part = GetPartFromRow(row);
                var cell = ActiveWorksheet.Cells[row, headerCell.Column];
                bool unassociated = part != null && propertyItem.Type != NetworkType.Both && propertyItem.Type != part.Type
                    || isDynamicColumn && string.IsNullOrEmpty(Convert.ToString(cell.Value));
                if (unassociated && clearValues)
                    cell.ClearContents();
                Common.SetCellStyle(cell, unassociated || propertyItem.IsReadOnly, !unassociated);
            }
        }

        /// <summary>Makes the (dynamic) properties read-only and colours their columns so.</summary>
        private void SetReadOnlyDynamicAttributes(List<PropertyItem> propertyItems)
        {
            foreach (var propertyItem in propertyItems.Where(p => p != null))
            {
                propertyItem.IsReadOnly = true;
                SetReadOnlyForUnAssociatedColumns(propertyItem.DisplayName, false);
            }
        }

        /// <summary>Marks a cell the user typed in as changed.</summary>
        public void ChangeColorWhenTypingValue(IRange range)
        {
            range.Interior.Color = SpreadsheetGear.Color.FromArgb(255, 255, 153);
            _hasUnappliedEdits = true;
        }

        /// <summary>True when the range lies where no value may be typed: the id column, a property's header, or a read-only column.</summary>
        public bool CheckIfRangeIsInColumn(IRange range)
        {
            if (range == null)
                return false;
            if (range.Column == 0)
                return true;
            var propertyItem = GetPropertyItem(range);
            return range.Row == 0 ? propertyItem == null || !propertyItem.IsCustomProperty : propertyItem != null && propertyItem.IsReadOnly;
        }

        #endregion

        #region The grids

        /// <summary>Shows the property grid's groups as stored, for the current tab.</summary>
        private void ReloadGrid(WorkbookSheet workbookSheet)
        {
            if (workbookSheet == SelectedTabIndex)
            {
                RaisePropertyChanged(nameof(PropertyGridListItemSource));
                _detailsDataGrid?.Items.Refresh();
            }
        }

        private void RefreshGrid(object parameter)
        {
            ColorCellsRange(ActiveWorksheet);
            UpdateVisibleColumns();
            ReloadGrid(SelectedTabIndex);
        }

        private void RefreshPipesEditWorksheet(object parameter) => ResetWorksheet();

        private void RefreshPipesEditSelection(object parameter) => ApplyRangeSelection(GetWorkbookView().RangeSelection);

        private void LoadSelectedSheet() => ResetWorksheet();

        private void CommitWorkbookEdits() => EndWorksheetEdit();

        private void UpdateWorkSheet() => OrderWorkbook();

        /// <summary>Sorts the parts grid by the column.</summary>
        public void sortDataGrids(string column, System.ComponentModel.ListSortDirection direction) => SetCategorySorting(column, direction);

        /// <summary>Restores the sheet's sort by the column.</summary>
        private void OpenWorkbook(string sortColumn, SortOrder sortOrder) => SortSheetByProperty(sortColumn, sortOrder == SortOrder.None ? SortOrder.Asc : sortOrder);

        private void SetActiveWorkBookSheet(IWorksheet worksheet) => (worksheet ?? ActiveWorksheet)?.Cells[1, 0].Select();

        /// <summary>Selects in the parts grid the parts of the selected rows.</summary>
        private void ApplyRangeSelection(IRange rangeSelection)
        {
            SetSelectedRange(rangeSelection);
            if (rangeSelection == null)
                return;
            var parts = Enumerable.Range(rangeSelection.Row, rangeSelection.RowCount).Select(GetPartFromRow).Where(p => p != null).ToList();
            SelectedPipeNetworkElements = parts;
        }

        /// <summary>Shows the tab of the sheet in the window.</summary>
        private void ApplyTabSelection(WorkbookSheet workbookSheet)
        {
            if (Window is PipePlannerEditWindow editWindow && (int)workbookSheet < editWindow.tabNetwork.Items.Count)
            {
                editWindow.tabNetwork.SelectedIndex = (int)workbookSheet;
            }
        }

        private void BrowserTabChanged(object sender, RoutedEventArgs e)
        {
            if (sender is TabControl tabControl && tabControl.SelectedIndex >= 0)
            {
                SelectedTabIndex = (WorkbookSheet)tabControl.SelectedIndex;
            }
        }

        private void UpdateWorkbookControlVisiblityByTabindex()
        {
            RaisePropertyChanged(nameof(PropertiesGridVisibility));
            RaisePropertyChanged(nameof(FilterTextBoxWidth));
            RaisePropertyChanged(nameof(PropertyGridListItemSource));
        }

        /// <summary>Shows or hides the parts grid of the sheet's data.</summary>
        private void SetGridVisiblity(bool visible) => _dataGridVisibility = visible ? Visibility.Visible : Visibility.Collapsed;

        #endregion

        #region Handlers the window calls

        public void wbPipesEdit_CellBeginEdit(object sender, CellBeginEditEventArgs e) => OnCellBeginEdit(sender, e);

        public void wbPipesEdit_CellEndEdit(object sender, CellEndEditEventArgs e) => OnCellEndEdit(sender, e);

        public bool SkipKeyBoardKeysOnDataGrids(KeyEventArgs e) => HandleKeyDown(e);

        public bool TextIsValid(string text) => Common.IsTextAllowed(text);

        /// <summary>Builds the sheet's menu for the clicked cell and opens it.</summary>
        public void DisplayContextMenu(object sender, MouseButtonEventArgs e)
        {
            OnWorkbookViewMouseRightButtonDown(sender, e);
            var menu = GetWorkbookView().ContextMenu;
            if (!e.Handled && menu != null && menu.Items.Count > 0)
            {
                menu.PlacementTarget = GetWorkbookView();
                menu.IsOpen = true;
            }
        }

        private void MenuItem_Click_CopyRowAbove(object sender, RoutedEventArgs e) => CopyRows(true);

        private void MenuItem_Click_CopyRowBelow(object sender, RoutedEventArgs e) => CopyRows(false);

        private void MenuItem_Click_CopyColumnLeft(object sender, RoutedEventArgs e) => CopyColumns(true);

        private void MenuItem_Click_CopyColumnRight(object sender, RoutedEventArgs e) => CopyColumns(false);

        private void MenuItem_Click_PasteRow(object sender, RoutedEventArgs e) => PasteClipboard();

        private void MenuItem_Click_PasteColumn(object sender, RoutedEventArgs e) => PasteClipboard();

        private void MenuItem_Click_DeleteRowAbove(object sender, RoutedEventArgs e)
        {
            var selection = GetWorkbookView().RangeSelection;
            DeleteRowsOfParts(selection.Row - selection.RowCount, selection.RowCount);
        }

        private void MenuItem_Click_DeleteRowBelow(object sender, RoutedEventArgs e)
        {
            var selection = GetWorkbookView().RangeSelection;
            DeleteRowsOfParts(selection.Row + selection.RowCount, selection.RowCount);
        }

        private void MenuItem_Click_DeleteColumnLeft(object sender, RoutedEventArgs e)
        {
            var selection = GetWorkbookView().RangeSelection;
            DeleteColumnsOfProperties(selection.Column - selection.ColumnCount, selection.ColumnCount);
        }

        private void MenuItem_Click_DeleteColumnRight(object sender, RoutedEventArgs e)
        {
            var selection = GetWorkbookView().RangeSelection;
            DeleteColumnsOfProperties(selection.Column + selection.ColumnCount, selection.ColumnCount);
        }

        private void MenuItem_Click_RemoveCustomProperty(object sender, RoutedEventArgs e) =>
            GetWorkbookView().WithLock(() => RemoveCustomPropertyFromPipes(new List<PropertyItem> { GetCustomProperty(GetWorkbookView().ActiveCell) }));

        /// <summary>Copies the selected rows' editable values into as many rows above or below them.</summary>
        private void CopyRows(bool above)
        {
            GetWorkbookView().WithLock(() =>
            {
                var selection = GetWorkbookView().RangeSelection;
                int target = above ? selection.Row - selection.RowCount : selection.Row + selection.RowCount;
                for (int i = 0; i < selection.RowCount; i++)
                    for (int column = 1; column < ActiveWorksheet.UsedRange.ColumnCount; column++)
                        CopyCell(selection.Row + i, column, target + i, column);
            });
        }

        /// <summary>Copies the selected columns' values into as many columns left or right of them.</summary>
        private void CopyColumns(bool left)
        {
            GetWorkbookView().WithLock(() =>
            {
                var selection = GetWorkbookView().RangeSelection;
                int target = left ? selection.Column - selection.ColumnCount : selection.Column + selection.ColumnCount;
                for (int i = 0; i < selection.ColumnCount; i++)
                    for (int row = 1; row < ActiveWorksheet.UsedRange.RowCount; row++)
                        CopyCell(row, selection.Column + i, row, target + i);
            });
        }

        private void CopyCell(int row, int column, int targetRow, int targetColumn) =>
            SetCellFromUser(targetRow, targetColumn, Convert.ToString(ActiveWorksheet.Cells[row, column].Value));

        /// <summary>Pastes the clipboard's text (tab-separated columns, one line a row) from the active cell on.</summary>
        private void PasteClipboard()
        {
            if (HasInvalidClipboardData())
            {
                MessageHandler.ShowMessage("The clipboard holds values that this column does not take.", System.Windows.Forms.MessageBoxIcon.Asterisk);
                return;
            }
            var lines = Clipboard.GetText().Replace("\r", string.Empty).Split('\n').Where(l => l.Length > 0).ToList();
            GetWorkbookView().WithLock(() =>
            {
                var start = GetWorkbookView().ActiveCell;
                for (int i = 0; i < lines.Count; i++)
                {
                    var values = lines[i].Split('\t');
                    for (int j = 0; j < values.Length; j++)
                        SetCellFromUser(start.Row + i, start.Column + j, values[j]);
                }
            });
        }

        /// <summary>Writes a value into an editable cell of a part's row and into the parts table.</summary>
        private void SetCellFromUser(int row, int column, string value)
        {
            var part = GetPartFromRow(row);
            var propertyItem = GetPropertyFromColumn(column);
            if (part == null || propertyItem == null || propertyItem.IsReadOnly)
                return;
            Common.SetCellValue(ActiveWorksheet.Cells[row, column], propertyItem, value, true);
            var dataRow = _partsTable.Rows.Find(part.PipeNetworkPartId);
            if (dataRow != null && _partsTable.Columns.Contains(propertyItem.DisplayName))
                dataRow[propertyItem.DisplayName] = value;
            _hasUnappliedEdits = true;
        }

        private void DeleteRowsOfParts(int firstRow, int count) =>
            DeletePipes(Enumerable.Range(firstRow, count).Select(GetPartFromRow).Where(p => p != null).ToList(), true);

        private void DeleteColumnsOfProperties(int firstColumn, int count)
        {
            var properties = Enumerable.Range(firstColumn, count).Select(GetPropertyFromColumn).Where(p => p != null).ToList();
            properties.ForEach(p => RemoveAttribute(p.DisplayName, true));
            UpdateVisibleColumns();
        }

        #endregion
    }
}
