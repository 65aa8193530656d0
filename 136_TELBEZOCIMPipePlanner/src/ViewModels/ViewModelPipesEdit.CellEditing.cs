/*
 * Loads saved planner templates into the view model and handles editing, sorting and selection in
 * the spreadsheet that lists pipe network parts. LoadTemplateFromFile reads a template from JSON
 * and passes it to LoadTemplate, which reselects networks, restores the sort state, reloads parts
 * and reapplies the template's rows and layout settings. The sheet uses row 0 for property headers
 * and column 0 for part ids. The cell handlers find a cell's PropertyItem through its header text
 * and its part through the id cell, then copy edits into _partsTable. OnCellBeginEdit either
 * cancels an edit, turning header clicks into sorts, or allows it, and OnCellEndEdit checks the
 * entry and writes it back. Template loading and SortSheetByProperty share _currentSortColumn and
 * _currentSortOrder, so a restored column decides whether the next click on that header toggles
 * the order.
 */
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.Wpf.Shared;
using Newtonsoft.Json;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using SortOrder = TELBEZO.CIM.PipePlanner.Enums.SortOrder;

namespace TELBEZO.CIM.PipePlanner.ViewModels
{
    internal partial class ViewModelPipesEdit : CivilMainViewModelBase
    {
        /// <summary>
        /// Applies a template to the current view. With loadAsPreset, networks are selected from
        /// the template's SelectedPipeNetworks ids; otherwise they are selected from the networks
        /// its rows refer to. Networks are only set selected here and never cleared, so earlier
        /// selections remain. The form is disabled for the whole run and enabled again in finally,
        /// including after the early return on a null template.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadTemplate(
          PipePlannerTemplate template,
          bool loadAsPreset = false)
        {
            new ProgressEventArgs(true, false);
            this.IsFormEnable = false;
            try
            {
                if (template == null)
                    return;
                this.UpdateProgressState(new int?(-1), "Loading Preset", "Load", true);
                foreach (PipeNetwork pipeNetwork in this.PipeNetworks)
                {
                    if (loadAsPreset)
                    {
                        if (template.SelectedPipeNetworks.Any(id => id == pipeNetwork.Id))
                        {
                            pipeNetwork.IsSelected = true;
                        }
                    }
                    else
                    {
                        if (template.Rows.Any(row => row.PipeNetworkId == pipeNetwork.Id))
                        {
                            pipeNetwork.IsSelected = true;
                        }
                    }
                }
                // The stored sort is replaced only when the template names a column, so an empty
                // column name keeps the current sort state.
                if (!string.IsNullOrEmpty(template.SortColumn))
                {
                    this._currentSortColumn = template.SortColumn;
                    this._currentSortOrder = template.SortOrder;
                }
                if (!string.IsNullOrEmpty(template.PartsGridSortColumn))
                {
                    this._currentPartsListSortColumn = template.PartsGridSortColumn;
                    this._currentPartsListSortDirection = template.PartsGridSortOrder;
                }
                // Only the parts grid column whose header text equals the restored column shows a
                // sort arrow; the arrow is cleared on every other column. The match is on header
                // text, so a renamed header loses the arrow.
                foreach (DataGridColumn column in this.GetPartsDataGrid().Columns)
                {
                    if (column.Header.ToString() == this._currentPartsListSortColumn)
                        column.SortDirection = new ListSortDirection?(this._currentPartsListSortDirection);
                    else
                        column.SortDirection = new ListSortDirection?();
                }
                this.GetPartsDataGrid().Items.Refresh();
                this.UpdateProgressState(new int?(55), "Loading Preset", "Load", true);
                // Parts are reloaded before template rows are applied, so the rows are matched
                // against the fresh part list. IsFormEnable is set false again straight after,
                // keeping the form locked until finally.
                this.LoadPipeNetworkParts(true);
                this.IsFormEnable = false;
                // Only rows that pass IsTemplateRowApplicable are applied; the others are ignored.
                this.ApplyTemplateRows(template.Rows.Where(this.IsTemplateRowApplicable).ToList());
                this.ApplyTemplateSettings(template);
                this.SelectedSheetWritingOption = template.SelectedSheetWritingOption;
                // Sheet names and start cells keep their current values when the template leaves
                // them empty. Visibility, width, file path, tab and export flags are always
                // overwritten.
                if (!string.IsNullOrEmpty(template.StructureExportSheetName))
                    this.StructureSheetName = template.StructureExportSheetName;
                if (!string.IsNullOrEmpty(template.PipeExportSheetName))
                    this.PipeSheetName = template.PipeExportSheetName;
                if (!string.IsNullOrEmpty(template.StructureStartCell))
                    this.StructureStartCell = template.StructureStartCell;
                if (!string.IsNullOrEmpty(template.PipeStartCell))
                    this.PipeStartCell = template.PipeStartCell;
                this.PartsGridVisibility = template.PartsGridVisibility;
                this.PropertiesGridVisibility = template.PropertiesGridVisibility;
                // Expansion follows visibility: Visible expands a grid, and any other value
                // collapses it.
                this.IsPartsGridExpanded = template.PartsGridVisibility == Visibility.Visible;
                this.IsPropertiesGridExpanded = template.PropertiesGridVisibility == Visibility.Visible;
                // The stored width is read as pixels, and the change is announced explicitly so
                // the bound grid column resizes.
                this.PartsGridColumnDefinition = new GridLength(template.PartsGridWidth, GridUnitType.Pixel);
                this.RaisePropertyChanged("PartsGridColumnDefinition");
                this.ExcelExportFilePath = template.ExcelFileName;
                this.SelectedTabIndex = template.SelectedTabIndex;
                this.IsExportHeader = template.IsExportHeader;
                this.IsStructureOrPipeChecked = template.IsStructureOrPipeChecked;
                // The Excel view is rebuilt only for a preset load that restores the Excel tab.
                if (loadAsPreset && this.SelectedTabIndex == TabIndex.ExcelView)
                    this.LoadExcelView();
                this.UpdateProgressState(new int?(80), "Loading Preset", "Load", true);
            }
            catch (System.Exception ex)
            {
                // Errors are shown to the user and not rethrown, so the caller sees a normal
                // return.
                this.ExceptionHandler.Show(ex, "Load Template", this.WindowHandle);
            }
            finally
            {
                this.FinishProgress();
                this.IsFormEnable = true;
            }
        }

        /// <summary>
        /// Builds the template path and loads the template. The file extension is added unless the
        /// name equals IFBIPJNOINIHGPJEGLOPOBECDLELKFOHBINE, which is used as given. A missing
        /// folder or file changes nothing. JSON errors are swallowed, and _lastTemplateName changes
        /// only when deserialising and LoadTemplate both finish without throwing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadTemplateFromFile(string fileName)
        {
            string path = this.TemplateFolderPath + "/" + fileName;

            if (fileName != this.IFBIPJNOINIHGPJEGLOPOBECDLELKFOHBINE)
                path += this.GetTemplateFileExtension();

            if (Directory.Exists(this.TemplateFolderPath) && System.IO.File.Exists(path))
            {
                using (StreamReader streamReader = new StreamReader(path))
                {
                    string json = streamReader.ReadToEnd();
                    try
                    {
                        PipePlannerTemplate template = JsonConvert.DeserializeObject<PipePlannerTemplate>(json);
                        this.LoadTemplate(template);
                        this._lastTemplateName = fileName;
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }

            // A null property name raises change notification for every property, so bindings
            // refresh whether or not a template was loaded.
            this.RaisePropertyChanged((string) null);
        }

        /// <summary>
        /// Commits a finished cell edit. The flag starts true, so only boolean properties are
        /// checked: their entry must pass bool.TryParse. The change is applied, and
        /// _hasUnappliedEdits set, only when the entry differs from the cell's current text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnCellEndEdit(object sender, CellEndEditEventArgs cellEditEndEventArgs)
        {
            bool flag = true;
            try
            {
                // The workbook view lock is held for the whole method. finally releases it and
                // clears _isGridFunctionsEditing, which OnCellBeginEdit set when it allowed the
                // edit.
                this.GetWorkbookView().GetLock();
                IRange activeCell = this.GetWorkbookView().ActiveCell;
                if (activeCell != null)
                {
                    PropertyItem propertyItem = this.GetPropertyItem(activeCell);
                    if (propertyItem != null)
                    {
                        if (propertyItem.DataType == AttributeDataType.BooleanAttribute)
                            flag = bool.TryParse(cellEditEndEventArgs.Entry, out bool _);
                        // A rejected entry is replaced by the cell's current value. For example,
                        // "yes" typed into a boolean cell holding True becomes "True", so the next
                        // comparison sees no change and nothing is written.
                        if (!flag)
                            cellEditEndEventArgs.Entry = cellEditEndEventArgs.ActiveCell.Value != null ? cellEditEndEventArgs.ActiveCell.Value.ToString() : string.Empty;
                        if (flag && cellEditEndEventArgs.Entry != Convert.ToString(cellEditEndEventArgs.ActiveCell.Value))
                        {
                            // An edit in row 0 renames a custom property header. The DataTable
                            // column is looked up by the old DisplayName before the PropertyItem
                            // is renamed, so the two steps must stay in this order. Afterwards
                            // both keep the new text, so later header lookups still match.
                            if (cellEditEndEventArgs.ActiveCell.Row == 0)
                            {
                                DataColumn column = this._partsTable.Columns[propertyItem.DisplayName];
                                if (column != null)
                                    column.ColumnName = cellEditEndEventArgs.Entry;
                                propertyItem.Name = cellEditEndEventArgs.Entry;
                                propertyItem.DisplayName = cellEditEndEventArgs.Entry;
                                cellEditEndEventArgs.ActiveCell.Value = cellEditEndEventArgs.Entry;
                                Common.FormatHeaderCell(cellEditEndEventArgs.ActiveCell);
                            }
                            else
                            {
                                // A data cell is written through SetCellValue and then copied into
                                // the _partsTable row that Rows.Find locates by the part id from
                                // column 0. Rows.Find relies on the table's primary key.
                                Common.SetCellValue(cellEditEndEventArgs.ActiveCell, propertyItem, cellEditEndEventArgs.Entry, true);
                                PipeNetworkPart itemFromActiveCell = this.GetPartFromCell(cellEditEndEventArgs.ActiveCell);
                                if (itemFromActiveCell != null)
                                {
                                    DataRow row = this._partsTable.Rows.Find(itemFromActiveCell.PipeNetworkPartId);
                                    if (row != null && this._partsTable.Columns.Contains(propertyItem.DisplayName))
                                        row[propertyItem.DisplayName] = cellEditEndEventArgs.Entry;
                                    // Editing property 65 or 66 also sets the Type cell in the
                                    // same row, in both the sheet and the table: 65 writes
                                    // ByElevation and 66 writes ByDepth. The search starts at
                                    // column 1 and stops at the first header equal to "Type".
                                    if (propertyItem.Id == 65 || propertyItem.Id == 66)
                                    {
                                        string str = "Type";
                                        for (int index = 1; index < this.GetWorkbookView().ActiveWorksheet.UsedRange.ColumnCount; ++index)
                                        {
                                            if (this.GetWorkbookView().ActiveWorksheet.Cells[0, index].Value.ToString() == str)
                                            {
                                                if (propertyItem.Id == 65)
                                                {
                                                    this.GetWorkbookView().ActiveWorksheet.Cells[activeCell.Row, index].Value = Autodesk.Civil.DatabaseServices.StructureControlSumpType.ByElevation.ToString();
                                                    if (this._partsTable.Columns.Contains(str))
                                                        row[str] = Autodesk.Civil.DatabaseServices.StructureControlSumpType.ByElevation.ToString();
                                                }
                                                else if (propertyItem.Id == 66)
                                                {
                                                    this.GetWorkbookView().ActiveWorksheet.Cells[activeCell.Row, index].Value = Autodesk.Civil.DatabaseServices.StructureControlSumpType.ByDepth.ToString();
                                                    if (this._partsTable.Columns.Contains(str))
                                                        row[str] = Autodesk.Civil.DatabaseServices.StructureControlSumpType.ByDepth.ToString();
                                                }
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            // The edited column is autofitted to fit the new text, and the view
                            // model is marked as having edits that are not yet applied.
                            cellEditEndEventArgs.ActiveCell.EntireColumn.AutoFit();
                            this._hasUnappliedEdits = true;
                        }
                    }
                }
            }
            finally
            {
                this.GetWorkbookView().ReleaseLock();
                this._isGridFunctionsEditing = false;
            }
        }

        /// <summary>
        /// Decides whether a cell may be edited. The edit is cancelled for column 0, for header
        /// cells that are not custom properties, for cells outside the used range and for read-only
        /// properties. When a cancelled cell is a header inside the used range, the sheet is sorted
        /// by that header, so clicking a header sorts the sheet.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnCellBeginEdit(object sender, CellBeginEditEventArgs e)
        {
            try
            {
                this.GetWorkbookView().GetLock();
                bool flag = false;
                IRange activeCell = this.GetWorkbookView().ActiveCell;
                if (activeCell != null)
                {
                    // The header text comes from the cell itself in row 0, or from row 0 of the
                    // same column for any other row.
                    string selectedPropertyName = activeCell.Row == 0 ? activeCell.Value?.ToString() : this.GetWorkbookView().ActiveWorksheet.Cells.Range[0, activeCell.Column].Value?.ToString();
                    PropertyItem propertyItem = this.GetPropertyItems().FirstOrDefault(item => item.DisplayName == selectedPropertyName);
                    if (activeCell.Column == 0 || activeCell.Row == 0 && (propertyItem == null || !propertyItem.IsCustomProperty) || (activeCell.Row >= this.GetWorkbookView().ActiveWorksheet.UsedRange.RowCount || activeCell.Column >= this.GetWorkbookView().ActiveWorksheet.UsedRange.ColumnCount || propertyItem != null && propertyItem.IsReadOnly))
                    {
                        if (activeCell.Row == 0 && activeCell.Column < this.GetWorkbookView().ActiveWorksheet.UsedRange.ColumnCount && selectedPropertyName != null)
                        {
                            this.SortSheetByProperty(selectedPropertyName);
                        }
                        flag = true;
                        e.Cancel = flag;
                    }
                    else if (activeCell.HasFormula && activeCell.Formula.Contains("<<On>>"))
                    {
                        string str = activeCell.Formula.Replace("<<On>>", "");
                        string input = Regex.Replace(str, "<<[^>]+>>", "");
                        activeCell.Value = input.Trim();
                        flag = true;
                        e.Cancel = flag;
                    }
                }
                // Set true only when the edit goes ahead. OnCellEndEdit clears it again.
                this._isGridFunctionsEditing = !flag;
            }
            finally
            {
                this.GetWorkbookView().ReleaseLock();
            }
        }

        /// <summary>
        /// Sorts the sheet rows by a property and records it as the current sort column. An
        /// explicit order is used as given. Sorting the current column again toggles the order: Asc
        /// becomes Desc, and Desc or None becomes Asc. A different column starts ascending. If the
        /// property is unknown, its values are sorted as strings. A custom property's data is read
        /// from the worksheet instead of _partsTable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SortSheetByProperty(
  string sortByProperty,
  SortOrder defaultSortOrder = SortOrder.None)
        {
            IWorksheet activeWorksheet = this.GetWorkbookView().ActiveWorksheet;
            // Custom column types are refreshed first, so a column whose values all parse as
            // numbers is sorted as numbers.
            this.UpdateCustomPropertyDataTypes();
            IRange usedRange = activeWorksheet.UsedRange;
            DataTable pipesAndStructuresData = this._partsTable;
            AttributeDataType sortByPropertyDataType = AttributeDataType.StringAttribute;
            PropertyItem propertyItem = this.GetPropertyItems().FirstOrDefault(item => item.DisplayName == sortByProperty);
            if (propertyItem != null)
            {
                sortByPropertyDataType = propertyItem.DataType;
                if (propertyItem.IsCustomProperty)
                    pipesAndStructuresData = ExcelOperations.ReadWorksheetData(this.GetWorkbookView().ActiveWorksheet, this.GetPropertyItems(), (List<string>) null);
            }
            // With no data, nothing is sorted and the formatting and borders below are skipped.
            if (pipesAndStructuresData != null && pipesAndStructuresData.Rows.Count > 0)
            {
                DataView defaultView = pipesAndStructuresData.DefaultView;
                if (sortByProperty.ToLower() == "m31BMFe_8iTQ6TIVrunN")
                    sortByPropertyDataType = AttributeDataType.DoubleAttribute;
                try
                {
                    DataView dataView;
                    if (defaultSortOrder != SortOrder.None)
                    {
                        dataView = Common.SortTable(pipesAndStructuresData, sortByProperty, sortByPropertyDataType, defaultSortOrder);
                        this._currentSortOrder = defaultSortOrder;
                    }
                    else if (!string.IsNullOrEmpty(this._currentSortColumn) && this._currentSortColumn == sortByProperty)
                    {
                        if (this._currentSortOrder == SortOrder.Asc)
                        {
                            defaultSortOrder = SortOrder.Desc;
                            this._currentSortOrder = SortOrder.Desc;
                        }
                        else
                        {
                            defaultSortOrder = SortOrder.Asc;
                            this._currentSortOrder = SortOrder.Asc;
                        }
                        dataView = Common.SortTable(pipesAndStructuresData, sortByProperty, sortByPropertyDataType, defaultSortOrder);
                    }
                    else
                    {
                        // A column that is not the current sort column starts ascending. ApplySort
                        // gets a culture-aware comparison of the string form of each value.
                        this._currentSortOrder = SortOrder.Asc;
                        dataView = pipesAndStructuresData.ApplySort((first, second) => string.Compare(Convert.ToString(first[sortByProperty]), Convert.ToString(second[sortByProperty]), StringComparison.CurrentCulture), sortByProperty, sortByPropertyDataType, this._currentSortOrder);
                    }
                    this._currentSortColumn = sortByProperty;
                    // The first column value of each sorted row is passed in sorted order, and
                    // ReorderSheetRows arranges the sheet to match.
                    this.ReorderSheetRows(dataView.ToTable().AsEnumerable().Select(row => row[0]).ToList());
                }
                catch (System.Exception)
                {
                    // If sorting fails, the sheet falls back to the order of the rows in
                    // _partsTable.
                    this.ReorderSheetRows(this._partsTable.AsEnumerable().Select(row => row[0]).ToList());
                }
                this.FormatSheet();
                // FormatSheet runs first, and then hairline borders are drawn over the used range
                // taken before sorting.
                usedRange.Borders.Color = SpreadsheetGear.Color.FromArgb(10, 10, 10);
                usedRange.Borders.Weight = BorderWeight.Hairline;
            }
        }

        /// <summary>
        /// Sets the data type of each custom column in _partsTable. Only columns whose name matches
        /// a custom PropertyItem's display name are changed. Each call starts from double again, so
        /// a column that was typed as string returns to double once its non-numeric values are
        /// gone.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateCustomPropertyDataTypes()
        {
            foreach (DataColumn column in this._partsTable.Columns)
            {
                PropertyItem itemByDisplayName = this.GetPropertyItem(column.ColumnName);
                if (itemByDisplayName == null)
                    continue;
                if (!itemByDisplayName.IsCustomProperty)
                    continue;
                // A custom column is numeric only if every value parses as a double. One failure
                // makes it a string. Example: "1.5", "2", "x" gives string. Empty and DBNull cells
                // are skipped.
                itemByDisplayName.DataType = AttributeDataType.DoubleAttribute;
                foreach (DataRow row in this._partsTable.Rows)
                {
                    object obj = row[column.ColumnName];
                    if (obj != null && !string.IsNullOrEmpty(obj.ToString()) && !double.TryParse(obj.ToString(), out double _))
                    {
                        itemByDisplayName.DataType = AttributeDataType.StringAttribute;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Opens the export workbook from disk and reads either the pipe sheet or the structure
        /// sheet, chosen by isPipe. Returns null if the file or the named sheet is missing. If
        /// reading fails, a message is shown and null is returned. Headers are read without a
        /// property list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable ReadExportedSheetData(bool isPipe)
        {
            if (!System.IO.File.Exists(this.ExcelExportFilePath))
                return (DataTable) null;
            string pathToFile = this.ExcelExportFilePath;
            IWorkbook workbook = Factory.GetWorkbook(pathToFile);
            IWorksheet worksheet = isPipe ? workbook.Worksheets[this.PipeSheetName] : workbook.Worksheets[this.StructureSheetName];
            if (worksheet == null)
                return (DataTable) null;
            DataTable pipesAndStructuresData = (DataTable) null;
            try
            {
                pipesAndStructuresData = ExcelOperations.ReadWorksheetData(worksheet, (List<PropertyItem>) null, (List<string>) null);
            }
            catch (System.Exception)
            {
                MessageHandler.ShowMessage("Unknown error trying to find the worksheet.", System.Windows.Forms.MessageBoxIcon.Hand);
            }
            return pipesAndStructuresData;
        }

        /// <summary>
        /// Finds the part shown on a cell's row. The header row, a null cell, a blank id cell or an
        /// id that does not parse as a long give null. For example, "1234" in column 0 returns the
        /// part whose PipeNetworkPartId is 1234, if one exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private PipeNetworkPart GetPartFromCell(IRange cellChanged)
        {
            if (cellChanged != null && cellChanged.Row > 0)
            {
                object obj = cellChanged.EntireRow[0, 0].Value;
                if (string.IsNullOrWhiteSpace(obj.ToString()))
                    return (PipeNetworkPart) null;
                if (!long.TryParse(obj.ToString(), out long partId))
                    return (PipeNetworkPart) null;
                return this.GetPipeNetworkParts().FirstOrDefault(part => part.PipeNetworkPartId == partId);
            }
            return (PipeNetworkPart) null;
        }

        /// <summary>
        /// Applies the selection under the workbook view lock. AcceptChanges in finally commits
        /// pending _partsTable changes even if applying the selection throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnRangeSelectionChanged(IRange rangeSelection)
        {
            try
            {
                this.GetWorkbookView().WithLock(() => this.ApplyRangeSelection(rangeSelection));
            }
            finally
            {
                this._partsTable.AcceptChanges();
            }
        }

        /// <summary>
        /// Unlike GetPartFromCell, this compares the id's string form with the cell's string form
        /// and does not parse it. Row 0 and rows past the used range give null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private PipeNetworkPart GetPartFromRow(int row)
        {
            if (row > 0 && row < this.GetWorkbookView().ActiveWorksheet.UsedRange.RowCount)
            {
                return this.GetPipeNetworkParts().FirstOrDefault(part => part.PipeNetworkPartId.ToString() == Convert.ToString(this.GetWorkbookView().ActiveWorksheet.Cells[row, 0].Value));
            }
            return (PipeNetworkPart) null;
        }

        /// <summary>
        /// Column 0, columns past the used range and empty headers give null. Otherwise the header
        /// text is matched against DisplayName.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private PropertyItem GetPropertyFromColumn(int column)
        {
            if (column > 0 && column < this.GetWorkbookView().ActiveWorksheet.UsedRange.ColumnCount)
            {
                object cellValue = this.GetWorkbookView().ActiveWorksheet.Cells[0, column].Value;
                if (cellValue != null)
                {
                    return this.GetPropertyItems().FirstOrDefault(item => item.DisplayName == cellValue.ToString());
                }
            }
            return (PropertyItem) null;
        }

        /// <summary>
        /// Resolves the header text the same way as OnCellBeginEdit. An empty header or an empty
        /// property list gives null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private PropertyItem GetPropertyItem(IRange cell)
        {
            if (cell != null)
            {
                string attr = string.Empty;
                attr = cell.Row != 0 ? this.GetWorkbookView().ActiveWorksheet.Cells.Range[0, cell.Column].Value?.ToString() : cell.Value?.ToString();
                if (attr != null && this.GetPropertyItems() != null && this.GetPropertyItems().Count > 0)
                    return this.GetPropertyItem(attr);
            }
            return (PropertyItem) null;
        }

        /// <summary>
        /// The match is exact and case-sensitive, and the first match wins when display names
        /// repeat.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private PropertyItem GetPropertyItem(
          string attribute)
        {
            return this.GetPropertyItems().FirstOrDefault(item => item.DisplayName == attribute);
        }
    }
}
