/*
 * Handles keyboard input on the parts worksheet, checks typed numbers, and rebuilds the sheet when
 * the user refreshes. HandleKeyDown blocks changes to the header row and the part-id column, then
 * passes other keys to HandlePropertyKeyDown, which finds the property behind the cell from its
 * header text. Clearing a cell with Delete also clears the matching value in _partsTable, whose
 * rows are keyed by the value in column 0. RefreshWorksheet copies the selected networks, removes
 * stale columns and rows, loads parts, fills and formats the sheet, and reports progress at 25,
 * 50, 75 and 90. Worksheet access is wrapped in the workbook view's GetLock/ReleaseLock pair or in
 * WithLock.
 */
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.Wpf.Shared;
using SpreadsheetGear.Windows.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Common = TELBEZO.CIM.PipePlanner.Common;

namespace TELBEZO.CIM.PipePlanner.ViewModels
{
    internal partial class ViewModelPipesEdit : CivilMainViewModelBase
    {
        /// <summary>
        /// A true result goes back through HandleKeyDown, which also returns true for blocked id
        /// cells, so true marks a key that must not change the grid. The checks run in a fixed
        /// order: Escape during function editing, then read-only blocking, then numeric paste, then
        /// Delete. A null property item always gives false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool HandlePropertyKeyDown(PropertyItem pi,
            KeyEventArgs e)
        {
            if (pi != null)
            {
                // The editing flag is reset together with CancelEdit, so a later Escape that comes
                // after the edit has ended falls through to the other checks.
                if (_isGridFunctionsEditing && e.Key == Key.Escape)
                {
                    GetWorkbookView().CancelEdit();
                    _isGridFunctionsEditing = false;
                    return true;
                }

                // Only Control-only combinations and Delete are blocked here. Other keys on a
                // read-only property fall through. Because this check runs first, Ctrl+V on a
                // read-only cell returns before the paste reload is reached.
                if (pi.IsReadOnly)
                {
                    // disable any modifications for readonly
                    if (e.KeyboardDevice.Modifiers == ModifierKeys.Control || e.Key == Key.Delete)
                    {
                        return true;
                    }
                }

                // The modifiers must equal Control exactly, so Ctrl+Shift+V does not match. For
                // integer and double properties the result of ReloadPastedData decides the return
                // value.
                if (e.KeyboardDevice.Modifiers == ModifierKeys.Control && e.Key == Key.V)
                {
                    if (pi.DataType == AttributeDataType.IntegerAttribute ||
                        pi.DataType == AttributeDataType.DoubleAttribute)
                    {
                        //need to get data one more time, because when datatype is int or double, the raw data filteration not works correctly.
                        return ReloadPastedData();
                    }
                }

                // Delete on an editable cell clears the mapped table value but still returns
                // false, so the key is not reported as consumed.
                if (e.Key == Key.Delete)
                {
                    ClearMappedValue(pi, GetWorkbookView().ActiveCell);
                }
            }

            return false;
        }

        /// <summary>
        /// Column 0 of the active row holds the key that Rows.Find looks up in _partsTable.
        /// Example: if the active cell is in row 5 and Cells[5,0] holds 1234, the row with key 1234
        /// has its column named by pi.DisplayName set to an empty string. AcceptChanges then
        /// commits the row so it is not left in the Modified state. If no row matches, nothing
        /// changes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClearMappedValue(PropertyItem pi, SpreadsheetGear.IRange activecell)
        {
            var value = GetWorkbookView().ActiveWorksheet.Cells[activecell.Row, 0].Value;

            var dRow = _partsTable.Rows.Find(value);

            if (dRow != null)
            {
                // When User deleted the value from the Cell, then delete change from datatable as well.
                dRow[pi.DisplayName] = string.Empty;
                _partsTable.AcceptChanges();
            }
        }

        /// <summary>
        /// The workbook lock is held for the whole check. The finally block releases it on both
        /// return paths, including the early return for id cells.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool HandleKeyDown(KeyEventArgs e)
        {
            var result = false;
            try
            {
                GetWorkbookView().GetLock();

                var cell = GetWorkbookView().ActiveCell;
                // Row 0 is the header row and column 0 holds part ids. For example, Delete at row
                // 0, column 3 or Ctrl+V at row 7, column 0 is blocked. Plain typing on these cells
                // still reaches GetPropertyItem below.
                if (cell.Row == 0 || cell.Column == 0)
                {
                    if (e.KeyboardDevice.Modifiers == ModifierKeys.Control || e.Key == Key.Delete)
                    {
                        // disable any modifications for ids           
                        result = true;
                        return result;
                    }
                }

                var property = GetPropertyItem(cell);
                return HandlePropertyKeyDown(property, e);
            }
            finally
            {
                GetWorkbookView().ReleaseLock();
            }
        }

        /// <summary>
        /// Returns true for any value unless the active cell maps to a non-custom double or integer
        /// property. Only in that case does Common.IsValidNumericValue decide. Custom properties
        /// are never checked, even when they are numeric, and a cell with no property is accepted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsValidNumericValue(string value)
        {
            try
            {
                GetWorkbookView().GetLock();

                var property = GetPropertyItem(GetWorkbookView().ActiveCell);
                if (property != null)
                {
                    if (!property.IsCustomProperty)
                    {
                        if (property.DataType == AttributeDataType.DoubleAttribute ||
                            property.DataType == AttributeDataType.IntegerAttribute)
                        {
                            return Common.IsValidNumericValue(value);
                        }
                    }
                }
            }
            finally
            {
                GetWorkbookView().ReleaseLock();
            }

            return true;
        }

        #region Worksheet columns Management

        /// <summary>
        /// call when user click new button.
        /// </summary>
        /// <param name="parameter"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NewCommandExecute(object parameter)
        {
            // A new file command only updates the export path. It does not touch the worksheet.
            UpdateExportFilePath();
        }

        /// <summary>
        /// call when user click to new button.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateExportFilePath()
        {
            // A non-empty dialog path replaces the current export path. If the resulting path is
            // not fully qualified, for example when the dialog returned nothing and the old value
            // was relative or empty, the path falls back to Common.GetExcelFilePath.
            var fileDialogPath = Common.GetCurrentDialogPath();
            if (!string.IsNullOrEmpty(fileDialogPath))
            {
                ExcelExportFilePath = fileDialogPath;
            }

            if (!ExcelExportFilePath.IsPathFullyQualified())
            {
                // User clicked cancel button in Excel File Save Dailog Box
                // so let's set original File path.
                ExcelExportFilePath = Common.GetExcelFilePath();
            }
        }

        /// <summary>
        /// call when user before open excel file.
        /// </summary>
        /// <param name="parameter"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadSheetNames(string parameter)
        {
            // The parameter only acts as a gate; the sheet names are always read from
            // ExcelExportFilePath. A null or empty list leaves SheetNames and both selections
            // unchanged.
            if (!string.IsNullOrEmpty(parameter))
            {
                var list = ExcelOperations.GetSheetNames(ExcelExportFilePath);
                if (list != null && list.Count() > 0)
                {
                    // The previous selections are captured before SheetNames is cleared so they
                    // can be compared with the new list. Example: with PipeSheetName "Pipes" and
                    // new sheets ["A", "B"], "Pipes" is missing, so PipeSheetName becomes "A". If
                    // "B" was the structure sheet, it is kept.
                    var tmpPipeSheetName = PipeSheetName;
                    var tmpStructureSheetName = StructureSheetName;

                    SheetNames.Clear();
                    foreach (var item in list)
                    {
                        SheetNames.Add(item);
                    }

                    PipeSheetName = SheetNames.Any(x => x == tmpPipeSheetName)
                        ? tmpPipeSheetName
                        : SheetNames[0];
                    StructureSheetName = SheetNames.Any(x => x == tmpStructureSheetName)
                        ? tmpStructureSheetName
                        : SheetNames[0];
                }
            }
        }

        /// <summary>
        /// Call when user click refresh button.
        /// </summary>
        /// <param name="parameter"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshCommandExecute(object parameter)
        {
            // After the rebuild, the views bound to CanCompareMapping and CanRunValidation are
            // told to re-read them, since the loaded data may have changed.
            RefreshWorksheet(false);

            RaisePropertyChanged(nameof(CanCompareMapping));
            RaisePropertyChanged(nameof(CanRunValidation));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshWorksheet(bool bTemplateLoading = false)
        {
            // The form stays disabled from here until the end of the method, and progress starts
            // with -1. Because there is no try/finally, IsFormEnable is set back to true only if
            // every step completes.
            IsFormEnable = false;
            UpdateProgressState(-1, ProgressMessage, null,
                true);

            var networks = GetSelectedNetworks();
            IsNetworkSelected = networks.Any();

            UpdateProgressState(25, ProgressMessage, null,
                true);

            if (GetWorkbookView() != null)
            {
                // Pruning stale columns and rows runs only for a normal refresh on an existing
                // view. Template loading instead adds the template's columns.
                if (!bTemplateLoading)
                {
                    RemoveInvalidColumnsAndRows();
                }
            }

            if (bTemplateLoading)
            {
                LoadTemplateColumns();
            }

            UpdateProgressState(50, ProgressMessage, null,
                true);

            // With no network selected but properties defined, visible or read-only properties are
            // written into header row 0 in ColOrder order and then marked invisible. The property
            // at list position c goes to header column c, starting at column 0.
            if (networks.Count() == 0 && GetPropertyItems().Count() > 0)
            {
                GetWorkbookView().WithLock(() =>
                {
                    var lstProperty = GetPropertyItems()
                            .Where(x => x.IsVisible || x.IsReadOnly)
                            .OrderBy(x => x.ColOrder)
                            .ToList();

                    for (var c = lstProperty.Count() - 1; c >= 0; c--)
                    {
                        GetWorkbookView().ActiveWorksheet.Cells[0, c].Value =
                            lstProperty[c].DisplayName;
                        lstProperty[c].IsVisible = false;
                    }
                });
            }

            // LoadNetworkParts is called even when the list is empty, but rows are filled only
            // when at least one network is selected.
            LoadNetworkParts(networks);

            UpdateProgressState(75, ProgressMessage, null,
                true);

            if (networks.Count() != 0)
            {
                FillWorksheetRows();
            }

            UpdateProgressState(90, ProgressMessage, null,
                true);
            UpdateWorksheetFormatting();

            // The grid refresh is skipped while a template is loading.
            if (!bTemplateLoading)
            {
                RefreshGrid(null);
            }

            FinishProgress();
            IsFormEnable = true;
        }

        /// <summary>
        /// Returns new PipeNetwork objects that carry only Name, PipeNetworkId and IsSelected.
        /// Later changes to these copies do not touch the entries in PipeNetworks. If nothing is
        /// selected, the list is empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<PipeNetwork> GetSelectedNetworks()
        {
            var networks = new List<PipeNetwork>();
            if (PipeNetworks.Any(x => x.IsSelected))
            {
                foreach (var network in PipeNetworks)
                {
                    if (network.IsSelected)
                    {
                        var newPipeNetwork = new PipeNetwork()
                        {
                            Name = network.Name,
                            PipeNetworkId = network.PipeNetworkId,
                            IsSelected = network.IsSelected
                        };
                        networks.Add(newPipeNetwork);
                    }
                }
            }

            return networks;
        }

        /// <summary>
        /// Remove invalid columns and the mappings of parts that no longer exist.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemoveInvalidColumnsAndRows()
        {
            try
            {
                // Custom columns are pruned first, then header columns whose text matches no
                // property DisplayName. Only then are stale table rows removed.
                GetWorkbookView().GetLock();

                RemoveInvalidCustomColumns(GetWorkbookView());

                // remove invalid columns from the worksheet..
                RemoveInvalidColumns(GetWorkbookView(), false);

                // Rows whose part id is no longer among the network parts are removed. The i--
                // undoes the shift after RemoveAt. Example: ids [10, 20, 30] with parts 10 and 30.
                // At i=1, id 20 is removed and i drops to 0; the loop then moves to i=1, which now
                // holds 30. Ids that do not parse as long are kept.
                for (int i = 0; i < _partsTable.Rows.Count; i++)
                {
                    if (long.TryParse(_partsTable.Rows[i][Constants.PartIdText].ToString(), out long partItemId))
                    {
                        // Remove (delete) the value only from the table, if the value is not exists
                        if (!GetPipeNetworkParts().Any(x => x.PartItemId == partItemId))
                        {
                            _partsTable.Rows.RemoveAt(i);
                            i--;
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                GetWorkbookView().ReleaseLock();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ResetWorksheet()
        {
            // Clears every cell, rebuilds the header, and repopulates the sheet. The finally block
            // turns off text wrap and auto-fits the used range even if the rebuild threw, and
            // errors from the rebuild are swallowed.
            if (GetWorkbookView() != null)
            {
                try
                {
                    GetWorkbookView().GetLock();
                    GetWorkbookView().EndEdit();
                    GetWorkbookView().ActiveWorksheet.Cells.Clear();
                    CreateHeaderColumns();
                    PopulateWorksheet(false);
                }
                catch
                {
                }
                finally
                {
                    GetWorkbookView().ActiveWorksheet.Cells[GetWorkbookView().ActiveWorksheet.UsedRange.Address].WrapText =
                        false;
                    GetWorkbookView().ActiveWorksheet.Cells[GetWorkbookView().ActiveWorksheet.UsedRange.Address].Columns.AutoFit();
                    GetWorkbookView().ReleaseLock();
                }
            }
        }

        /// <summary>
        /// Remove columns that are not valid for this network type.
        /// </summary>
        /// <param name="workbookView1"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        // ReSharper disable once FlagArgument
        private void RemoveInvalidColumns(WorkbookView workbookView1,
            bool bRemoveAllInvalidColumns = false)
        {
            // Column 0, the part-id column, is never examined, and the loop runs only when more
            // than one column is used. Deleting a column shifts the next one left, so c--
            // re-checks the same index, and ColumnCount is read again on each pass. Example:
            // headers [id, Foo, Bar] where only Bar is a property. Foo at c=1 is deleted, c goes
            // back to 1, and Bar is kept.
            if (workbookView1.ActiveWorksheet.UsedRange.ColumnCount > 1)
            {
                for (int c = 1; c <= workbookView1.ActiveWorksheet.UsedRange.ColumnCount; c++)
                {
                    // found column with value
                    var value = Convert.ToString(workbookView1.ActiveWorksheet.Cells[0, c].Value);
                    if (!string.IsNullOrEmpty(value))
                    {
                        // With bRemoveAllInvalidColumns set, every column from 1 with non-empty
                        // header text is deleted, whether or not it is valid. Columns with empty
                        // headers always stay.
                        if (bRemoveAllInvalidColumns)
                        {
                            workbookView1.ActiveWorksheet.Cells[0, c].EntireColumn.Delete();
                            c--;
                        }
                        else
                        {
                            // make sure that value property is valid for this network type.
                            if (GetPropertyItems()
                                    .Where(x => x.DisplayName == value).Count() == 0)
                            {
                                workbookView1.ActiveWorksheet.Cells[0, c].EntireColumn.Delete();
                                c--;
                            }
                        }
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateHeaderColumns()
        {
            // Column 0 is always the part-id header, so property columns start at index 1.
            GetWorkbookView().ActiveWorksheet.Cells[0, 0].Value = Constants.PartIdText;
            Common.SetHeaderStyle(GetWorkbookView().ActiveWorksheet.Cells[0, 0]);
            var lstPropertiesToBeAdded = GetPropertyItems().Select(x => x.Id).ToList();

            // If the current tab has a sheet hierarchy, the column order starts from it. Visible
            // properties missing from the hierarchy are inserted at their index in
            // GetPropertyItems. Example: items [A, B, C] with hierarchy [C]. A is inserted at 0,
            // giving [A, C]; B is inserted at 1, since 2 > 1, giving [A, B, C]. An index past the
            // end is appended instead.
            if (GetWorkbookSheetHierarchyProperties().Keys.Contains(SelectedTabIndex))
            {
                lstPropertiesToBeAdded =
                    GetPropertyIdsByHierarchy(GetWorkbookSheetHierarchyProperties()[
                        SelectedTabIndex]);

                var lstVisibleProperty = GetPropertyItems().Select(x => x.Id).ToList();
                if (SelectedTabIndex == WorkbookSheet.Pipe)
                {
                    lstVisibleProperty = GetPropertyItems()
                        .Where(x => x.Type == NetworkType.Both || x.Type == NetworkType.Pipe)
                        .Select(x => x.Id)
                        .ToList();
                }
                else if (SelectedTabIndex == WorkbookSheet.Structure)
                {
                    lstVisibleProperty = GetPropertyItems()
                        .Where(x => x.Type == NetworkType.Both || x.Type == NetworkType.Structure)
                        .Select(x => x.Id)
                        .ToList();
                }

                foreach (var propertyId in lstVisibleProperty)
                {
                    // if not exists in PropertyByHierarchy list then
                    // add it with proper place
                    if (!lstPropertiesToBeAdded.Any(x => x == propertyId))
                    {
                        var index = GetPropertyItems().FindIndex(x => x.Id == propertyId);
                        if (lstPropertiesToBeAdded.Count > index)
                        {
                            lstPropertiesToBeAdded.Insert(index, propertyId);
                        }
                        else
                        {
                            lstPropertiesToBeAdded.Add(propertyId);
                        }
                    }
                }
            }

            var col = 0;
            while (col < lstPropertiesToBeAdded.Count)
            {
                var propertyItem = GetPropertyItems()
                    .FirstOrDefault(x => x.Id == lstPropertiesToBeAdded[col]);
                if (propertyItem != null)
                {
                    var bInsertColumn = false;
                    // On the Unknown tab every property gets a column. On the Pipe and Structure
                    // tabs only properties of that type or of type Both are added.
                    if (SelectedTabIndex == WorkbookSheet.Unknown)
                    {
                        bInsertColumn = true;
                    }
                    else if (SelectedTabIndex == WorkbookSheet.Structure)
                    {
                        if (propertyItem.Type == NetworkType.Both || propertyItem.Type == NetworkType.Structure)
                        {
                            bInsertColumn = true;
                        }
                    }
                    else if (SelectedTabIndex == WorkbookSheet.Pipe)
                    {
                        if (propertyItem.Type == NetworkType.Both || propertyItem.Type == NetworkType.Pipe)
                        {
                            bInsertColumn = true;
                        }
                    }

                    if (bInsertColumn)
                    {
                        // add display name as text value in first row
                        GetWorkbookView().ActiveWorksheet.Cells[0,
                            GetWorkbookView().ActiveWorksheet.UsedRange.ColumnCount].Value =
                            propertyItem.DisplayName;
                        Common.SetHeaderStyle(GetWorkbookView()
                            .ActiveWorksheet.Cells[0,
                                GetWorkbookView().ActiveWorksheet.UsedRange.ColumnCount -
                                1 /* -1 becuase it's index and column count are tow different things*/]);

                        // A custom property with the same id as the added column is marked not
                        // visible.
                        var lstCustom =
                            GetCustomPropertyItems().FirstOrDefault(x => x.Id == propertyItem.Id);
                        if (lstCustom != null)
                        {
                            lstCustom.IsVisible = false;
                        }
                    }
                }
                col++;
            }
        }

        /// <summary>
        /// Returns the ids of the properties named in the sheet hierarchy.
        /// </summary>
        /// <param name="lstPropertyByHierarchy"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<int> GetPropertyIdsByHierarchy(List<string> lstPropertyByHierarchy)
        {
            // Each name maps to the first property with that DisplayName. Unknown names are
            // skipped and repeated ids are dropped, so the result keeps the hierarchy order
            // without duplicates.
            var lstPropertiesToBeAdded = new List<int>();

            foreach (var propertyName in lstPropertyByHierarchy)
            {
                var property =
                    GetPropertyItems().FirstOrDefault(x => x.DisplayName == propertyName);
                if (property != null)
                {
                    if (!lstPropertiesToBeAdded.Any(x => x == property.Id))
                    {
                        lstPropertiesToBeAdded.Add(property.Id);
                    }
                }
            }

            return lstPropertiesToBeAdded;
        }

        #endregion

        /// <summary>
        /// called when user switches tabs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateVisiblePropertiesFromHeader()
        {
            // Runs only on the Unknown tab; other tabs return at once.
            if (SelectedTabIndex != WorkbookSheet.Unknown)
            {
                return;
            }

            var lstPropertiesAdded = new List<string>();
            try
            {
                GetWorkbookView().WithLock(() =>
                {
                    // Header texts are collected from left to right, including column 0, and only
                    // those equal to some property DisplayName are kept. Errors while reading are
                    // swallowed, and whatever was collected before the error is still used.
                    for (int col = 0; col < GetWorkbookView().ActiveWorksheet.UsedRange.ColumnCount; col++)
                    {
                        var value = Convert.ToString(GetWorkbookView().ActiveWorksheet.Cells[0, col].Value);
                        if (!string.IsNullOrEmpty(value))
                        {
                            if (GetPropertyItems().Any(x => x.DisplayName == value))
                            {
                                lstPropertiesAdded.Add(value);
                            }
                        }
                    }
                });
            }
            catch
            {
            }

            // All property items are passed on, sorted by their position in the header. Items not
            // in the header get IndexOf -1 and come first in their original order, because OrderBy
            // is stable. If nothing matched, visibility is left unchanged.
            if (lstPropertiesAdded.Count > 0)
            {
                SetVisibleProperties(
                    GetPropertyItems().OrderBy(x => lstPropertiesAdded.IndexOf(x.DisplayName)).ToList());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EndWorksheetEdit()
        {
            // Commits any edit in progress under the lock and ignores errors from EndEdit. Without
            // a workbook view it does nothing.
            if (GetWorkbookView() != null)
            {
                GetWorkbookView().GetLock();
                try
                {
                    // End the something if edit is already begun..
                    GetWorkbookView().EndEdit();
                }
                catch
                {
                }
                finally
                {
                    GetWorkbookView().ReleaseLock();
                }
            }
        }
    }
}
