#nullable enable

using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.CIM.PipePlanner.Extension;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;

namespace TELBEZO.CIM.PipePlanner.ViewModels.UserControls
{
    internal partial class PressureNetworkEditUserControlViewModel : CivilViewModelBase
    {
        // Returns a new available custom parts column heading
        private string GetNewColumnHeading()
        {
            // Regex.IsMatch looks for a name made of "C" followed only by digits, so any
            // matching custom property moves the search on to the numbering below. Only when none
            // exists does numbering start at C1.
            if (!PropertiesAddedToWorkbook.Any(p => p.IsCustomProperty && Regex.IsMatch(p.Name, @"^C\d+$")))
            {
                return "C1";
            }

            // The number is read from the second character onward of every custom property name
            // that follows that pattern.
            // For example, C1 and C4 give a maximum of 4, so the next heading is C5.
            var max = PropertiesAddedToWorkbook.Where(p => p.IsCustomProperty && Regex.IsMatch(p.Name, @"^C\d+$"))
                .Select(c => int.Parse(c.Name.Substring(1))).Max();

            return "C" + ++max;
        }

        // Returns a new available part id
        private long GetNewPartId()
        {
            // The new id starts one above the highest id among all parts, then skips ids already
            // taken in the workbook. For example, a maximum of 120 gives 121, and if 121 is
            // already in the workbook the result is 122.
            var newId = PressureNetworkPartsAll.Max(p => p.NetworkPartId) + 1;

            while (PressureNetworkPartsAddedToWorkbook.Any(p => p.NetworkPartId == newId))
            {
                newId++;
            }

            return newId;
        }

        // Tells if autofill that just occurred should be undone.
        // Undo if any selected fields are read-only, the autofill is going into a read-only field,
        // or the autofill is going from a number to a string.
        internal bool ShouldUndoAutoFill(SpreadsheetGear.IRange rangeSelection)
        {
            // If the new selection includes the row or column header, undo.
            if (rangeSelection.Row == 0 || rangeSelection.Column == 0)
            {
                // A selection starting on row 0 or column 0 touches the headers or the id column
                // and is always undone.
                return true;
            }

            var undoAutofill = false;

            // The data type and read-only state of the top-left selected cell decide whether
            // values may be spread into the other columns.
            var firstProperty = WbViewParts.ActiveWorksheet.Cells[rangeSelection.Row, rangeSelection.Column].GetCellPropertyItem(WbViewParts, PropertiesAddedToWorkbook);

            if (firstProperty != null)
            {
                undoAutofill = firstProperty.IsReadOnly;
            }

            // The loop starts one column after the first, because the first column was handled
            // above. Each column's property is found through its header cell in row 0.
            for (var column = rangeSelection.Column + 1; column < rangeSelection.Column + rangeSelection.ColumnCount; column++)
            {
                // If any of the selected fields are read-only, undo. Due to a bug in
                // SpreadsheetGear, copying and pasting an empty, locked cell onto a cell with
                // different format will remove the lock and format on the destination cell.
                // Changing the destination cell values to be read-only does not work, since
                // the SelectionChanged event only occurs once initially.
                var currentProperty = WbViewParts.ActiveWorksheet.Cells[0, column].GetCellPropertyItem(WbViewParts, PropertiesAddedToWorkbook);

                if (currentProperty != null)
                {
                    // Autofill is undone as soon as one target column is read-only or holds
                    // numbers.
                    if (currentProperty.IsReadOnly ||
                        (firstProperty != null && firstProperty.DataType == AttributeDataType.StringAttribute &&
                         currentProperty.DataType == AttributeDataType.DoubleAttribute) ||
                        (currentProperty.DataType == AttributeDataType.DoubleAttribute))
                    {
                        undoAutofill = true;
                        break;
                    }
                }
            }

            return undoAutofill;
        }

        // Sets the appropriate values in the data table based on MiddleGrid changes
        internal void UpdateDataTable(SpreadsheetGear.IRange rangeSelection)
        {
            try
            {
                // using the wb view lock here is extremely important for the app not to go into DEADLOCK
                WbViewParts.WithLock(() =>
                {
                    // force commit any in-cell edits
                    WbViewParts.EndEdit();

                    // copy operation, we would need to go through every cell in the
                    // range and update the data in the datatable
                    for (var row = rangeSelection.Row; row < rangeSelection.Row + rangeSelection.RowCount; row++)
                    {
                        // Selected rows past the used range of the sheet have no part and are
                        // ignored.
                        if(row <= WbViewParts.ActiveWorksheet.UsedRange.RowCount)
                        {
                            // Column 0 holds the part id, which is used as the key for Rows.Find.
                            // Rows whose id cell is empty or not a whole number are skipped.
                            var currentId = WbViewParts.ActiveWorksheet.Cells[row, 0].Value;

                            if (currentId != null && long.TryParse(currentId.ToString(), out var intId))
                            {
                                // find the row in the datatable that matches
                                var tobeUpdatedRow = _dtMiddleGrid.Rows.Find(intId);

                                if (tobeUpdatedRow != null)
                                {
                                    for (var column = rangeSelection.Column; column < rangeSelection.Column + rangeSelection.ColumnCount; column++)
                                    {
                                        // Selected columns past the used range are ignored.
                                        if(column <= WbViewParts.ActiveWorksheet.UsedRange.ColumnCount)
                                        {
                                            var columnTitle = WbViewParts.ActiveWorksheet.Cells[0, column].Value;

                                            // The header text in row 0 must match a data table
                                            // column name exactly. Columns without a match are
                                            // left untouched.
                                            if (columnTitle != null && _dtMiddleGrid.Columns.Contains(columnTitle.ToString()))
                                            {
                                                // update the value
                                                tobeUpdatedRow[columnTitle.ToString()] = WbViewParts.ActiveWorksheet.Cells[row, column].Formula;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                });
            }
            finally
            {
                // This runs even if the locked block throws, so any rows already written become
                // the table's accepted baseline.
                _dtMiddleGrid.AcceptChanges();
            }
        }

        // Returns a template object that represents the current state of the datagrid
        internal PressureNetworkTemplate GetTemplateObject(bool IsSession = false)
        {
            var result = new PressureNetworkTemplate();

            // Selected networks are stored only for session templates. Otherwise the value is left
            // as the template's default.
            if (IsSession)
            {
                result.SelectedNetworks = new List<long>();

                foreach (var item in PressureNetworks)
                {
                    if (item.IsSelected) { result.SelectedNetworks.Add(item.NetworkId); }
                }
            }

            //Adding column ids of each tab
            AddColumnsToTemplate(result);

            //the selected and added networks to the grid
            result.Rows = new List<PipeNetworkRow>();

            //this will only store the rows that are in the workbook, and ignore removed rows
            foreach (var partItem in PressureNetworkPartsAddedToWorkbook)
            {
                // Parts are grouped by network in the order each network is first met, so a
                // network appears once however many of its parts are listed.
                var networkGroup = result.Rows.FirstOrDefault(r => r.NetworkId == partItem.NetworkInformation.NetworkId);

                if (networkGroup == null)
                {
                    networkGroup = new PipeNetworkRow
                    {
                        NetworkId = partItem.NetworkInformation.NetworkId
                    };

                    result.Rows.Add(networkGroup);
                }

                // A group created just above may have no row list yet.
                networkGroup.Rows ??= new List<WorkSheetRow>();

                // the index here denotes where the part went to
                networkGroup.Rows.Add(new WorkSheetRow
                {
                    id = partItem.NetworkPartId,
                    index = WbViewParts.GetPartItemIndex(partItem.NetworkPartId)
                });
            }

            // custom cell value for part grid
            result.CustomCellValues = GetCustomCellValuesToTemplate();

            result.ExcelFileName = ExcelExportFilePath;
            // While the grid is collapsed, the width from before collapsing is saved, so reloading
            // restores the expanded width.
            result.PartsGridWidth = IsPartsGridExpanded ? PartsGridColumnDefinition.Value : _partsGridOriginalColumnDefinition.Value;
            result.PartsGridVisibility = PartsGridVisibility;
            result.PropertiesGridVisibility = PropertiesGridVisibility;
            result.AppurtenanceExportSheetName = AppurtenanceSheetName;
            result.FittingExportSheetName = FittingSheetName;
            result.PipeExportSheetName = PipeSheetName;

            result.AppurtenanceStartCell = AppurtenanceStartCell;
            result.FittingStartCell = FittingStartCell;
            result.PipeStartCell = PipeStartCell;

            // The sort is saved only when a column is set. With no sort column, the template's
            // default sort values stay.
            if (!string.IsNullOrEmpty(_currentSortColumn))
            {
                result.SortColumn = _currentSortColumn;
                result.SortOrder = _currentSortOrder;
            }

            //part listview related
            result.PartsGridSortColumn = _currentPartsListSortColumn;
            result.PartsGridSortOrder = _currentPartsListSortDirection;

            //export excel options
            result.SelectedSheetWritingOption = SelectedSheetWritingOption;
            result.IsExportHeader = IsExportHeader;
            result.IsFittingOrPipeChecked = IsFittingOrPipeChecked;

            // selected tab
            result.SelectedTabIndex = SelectedTabIndex;

            // This runs after all values are copied. It changes expander state for the selected
            // tab but not the returned template.
            AssignPropertyExpanderState(SelectedTabIndex);

            return result;
        }

        private void AddColumnsToTemplate(PressureNetworkTemplate template)
        {
            // The property lists are refreshed before the column orders are read from them.
            GetPropertiesAddedToCurrentTab();

            AddColumnsOrderInTabToTemplate(template, PressureNetworkWorkSheet.All);
            AddColumnsOrderInTabToTemplate(template, PressureNetworkWorkSheet.PressureAppurtenance);
            AddColumnsOrderInTabToTemplate(template, PressureNetworkWorkSheet.PressureFitting);
            AddColumnsOrderInTabToTemplate(template, PressureNetworkWorkSheet.PressurePipe);

            // The column ids are rebuilt in the workbook's current property order, replacing
            // anything set before.
            template.Columns = new List<int>();

            foreach (var item in PropertiesAddedToWorkbook)
            {
                template.Columns.Add(item.Id);
            }
        }

        private void AddColumnsOrderInTabToTemplate(PressureNetworkTemplate template, PressureNetworkWorkSheet sheet)
        {
            //Adding column ids of each tab
            if (sheet == PressureNetworkWorkSheet.PressurePipe)
            {
                if (PropertyColumnsOrderInSheets.Keys.Contains(PressureNetworkWorkSheet.PressurePipe))
                {
                    // When the sheet has a saved order, that list is used as the base. Otherwise
                    // the template's own list is extended.
                    template.ColumnsOrderInPipeTab = PropertyColumnsOrderInSheets[PressureNetworkWorkSheet.PressurePipe];
                }

                // Names are upper-cased and compared exactly. Properties that apply to pipes or to
                // both types and are missing from the saved order are appended after it, keeping
                // the saved order first.
                var missingProperties = PropertiesAddedToWorkbook.Where(p => p.Type == NetworkType.Both || p.Type == NetworkType.PressurePipe).Select(p => p.DisplayName.ToUpper());
                template.ColumnsOrderInPipeTab.AddRange(missingProperties.Where(name => !template.ColumnsOrderInPipeTab.Any(pName => pName == name)));
            }
            else if (sheet == PressureNetworkWorkSheet.PressureFitting)
            {
                if (PropertyColumnsOrderInSheets.Keys.Contains(PressureNetworkWorkSheet.PressureFitting))
                {
                    template.ColumnsOrderInFittingTab = PropertyColumnsOrderInSheets[PressureNetworkWorkSheet.PressureFitting];
                }

                // Same rule as for pipes, applied to fitting and shared properties.
                var missingProperties = PropertiesAddedToWorkbook.Where(p => p.Type == NetworkType.Both || p.Type == NetworkType.PressureFitting).Select(p => p.DisplayName.ToUpper());
                template.ColumnsOrderInFittingTab.AddRange(missingProperties.Where(name => !template.ColumnsOrderInFittingTab.Any(pName => pName == name)));
            }
            else if (sheet == PressureNetworkWorkSheet.PressureAppurtenance)
            {
                if (PropertyColumnsOrderInSheets.Keys.Contains(PressureNetworkWorkSheet.PressureAppurtenance))
                {
                    template.ColumnsOrderInAppurtenanceTab = PropertyColumnsOrderInSheets[PressureNetworkWorkSheet.PressureAppurtenance];
                }

                // Same rule as for pipes, applied to appurtenance and shared properties.
                var missingProperties = PropertiesAddedToWorkbook.Where(p => p.Type == NetworkType.Both || p.Type == NetworkType.PressureAppurtenance)
                    .Select(p => p.DisplayName.ToUpper());
                template.ColumnsOrderInAppurtenanceTab.AddRange(missingProperties.Where(name => !template.ColumnsOrderInAppurtenanceTab.Any(pName => pName == name)));
            }
            else if (sheet == PressureNetworkWorkSheet.All)
            {
                // for 'all rows' tab, exact order or columns would be different
                if (PropertyColumnsOrderInSheets.Keys.Contains(PressureNetworkWorkSheet.All))
                {
                    // The all tab takes every workbook property, whatever its type. The comparison
                    // upper-cases both sides, so saved names in any case count as present.
                    template.ColumnsOrderInAllTab = PropertyColumnsOrderInSheets[PressureNetworkWorkSheet.All];
                }

                //adding columns names to 'all tab' that are missing
                template.ColumnsOrderInAllTab.AddRange(
                    PropertiesAddedToWorkbook.Where(p => !template.ColumnsOrderInAllTab.Any(name => name.ToUpper() == p.DisplayName.ToUpper()))
                    .Select(p => p.DisplayName.ToUpper()).ToList());
            }
        }
    }
}
