/*
 * Copies pressure network parts from the left parts list into the worksheet and the middle-grid
 * DataTable, and rebuilds the tab-dependent property grid and element list. AddPartsToSheets loads
 * attribute values for a whole batch under the workbook lock, then has FillAttributeToSheet write
 * one sheet row and one DataTable row per part not yet in the workbook. UpdatePropertyGridData
 * filters PropertyItemListAll and PropertyGroupListAll by SelectedTabIndex, reapplies
 * collapsed-group states and ends in AssignPropertyExpanderState, which stores those states per
 * tab in UserSettings; GetCurrentTabPropertyGroupExpanderState reads them back.
 * UpdatePressureNetworkElementsGridData filters parts by tab and applies the current sort column
 * and direction.
 */
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.CIM.PipePlanner.Extension;
using SpreadsheetGear;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace TELBEZO.CIM.PipePlanner.ViewModels.UserControls
{
    internal partial class PressureNetworkEditUserControlViewModel : CivilViewModelBase
    {
        /// <summary>
        /// Appends each part that is not already in the workbook to WorkSheetAll and, by default,
        /// moves it out of the left grid into PressureNetworkPartsAddedToWorkbook.
        /// </summary>
        private void AddPartsToSheets(List<PressureNetworkPart> pressureNetworkParts, bool bRemovePartsFromLeftGrid = true)
        {
            try
            {
                // The lock covers the whole batch; the finally block releases it and closes the
                // progress display even when an exception propagates.
                WbViewParts.GetLock();
                MainViewModel.UpdateProgressState(10, "Processing..", "Please wait...", true, false);

                // Attribute values for every part and every workbook property are fetched in one
                // call before the loop, and FillAttributeToSheet then picks each part's values by
                // part id and attribute id.
                List<AttributeValue> attributeValues = GetAttributesValues(pressureNetworkParts, PropertiesAddedToWorkbook);
                MainViewModel.UpdateProgressState(30, "Processing..", "Please wait...", true, false);

                foreach (var pressureNetworkPart in pressureNetworkParts)
                {
                    // Parts whose id already has a workbook row are skipped entirely, so they get
                    // no second row, stay in the left grid and are not recorded as added.
                    if (!WbViewParts.GetCurrentWorkbookParts().Any(partId => partId == pressureNetworkPart.NetworkPartId))
                    {
                        // RowCount serves as the 0-based index of the next free row, because row 0
                        // holds the column headers; with a header plus 4 part rows, RowCount is 5
                        // and the new part goes to row 5.
                        var row = WorkSheetAll.UsedRange.RowCount;
                        FillAttributeToSheet(WorkSheetAll, row, pressureNetworkPart, attributeValues);
                        // With false, the part is written to the sheet but stays in the left grid
                        // and is not added to PressureNetworkPartsAddedToWorkbook.
                        if (bRemovePartsFromLeftGrid)
                        {
                            RemoveLeftGridItem(pressureNetworkPart);
                            PressureNetworkPartsAddedToWorkbook.Add(pressureNetworkPart);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // A bare throw rethrows with the original stack trace; the finally block still
                // runs first.
                throw;
            }
            finally
            {
                WbViewParts.ReleaseLock();
                MainViewModel.FinishProgress();
            }
        }
        /// <summary>
        /// Removes every entry with the same NetworkPartId, not just the given instance, so
        /// duplicates by id all go.
        /// </summary>
        private void RemoveLeftGridItem(PressureNetworkPart pressureNetworkPart)
        {
            PressureNetworkParts.RemoveAll(x => x.NetworkPartId == pressureNetworkPart.NetworkPartId);
        }
        private void RemoveLeftGridItem(List<PressureNetworkPart> pressureNetworkParts)
        {
            foreach (var p in pressureNetworkParts)
            {
                RemoveLeftGridItem(p);
            }
        }
        /// <summary>
        /// Writes the part id into column 0 and, for each header in row 0 that matches a workbook
        /// property, writes the part's value into that column; the same values go into a new
        /// _dtMiddleGrid row.
        /// </summary>
        private void FillAttributeToSheet(IWorksheet worksheet, int row, PressureNetworkPart pressureNetworkPart, List<AttributeValue> attributeValues)
        {
            worksheet.Cells.Range[row, 0].Value = pressureNetworkPart.NetworkPartId.ToString();
            worksheet.Cells.Range[row, 0].Interior.Color = Color.FromArgb(232, 232, 232);
            worksheet.Cells.Range[row, 0].Borders.Color = Color.FromArgb(10, 10, 10);
            worksheet.Cells.Range[row, 0].Borders.Weight = BorderWeight.Hairline;
            DataRow dataRow = _dtMiddleGrid.NewRow();
            dataRow[0] = pressureNetworkPart.NetworkPartId;
            // Measured after column 0 is written; the loop below starts at column 1 to skip the id
            // column.
            int intLastColumn = worksheet.UsedRange.ColumnCount;
            // With no workbook properties, only the id cell and a DataRow holding just the id are
            // written.
            if (PropertiesAddedToWorkbook.Count > 0)
            {
                for (int i = 1; i < intLastColumn; i++)
                {
                    // Headers are trimmed for the property lookup, while the DataTable column
                    // below is keyed by the untrimmed header text.
                    var columnName = worksheet.Cells[0, i].Value.ToString().Trim();
                    var propertyItem = PropertiesAddedToWorkbook.GetCellPropertyItem(columnName);
                    if (propertyItem != null)
                    {
                        var attributeValue = attributeValues.FirstOrDefault(a => a.PartId == pressureNetworkPart.NetworkPartId && a.AttributeId == propertyItem.Id);
                        if (attributeValue != null)
                        {
                            var strColumnName = worksheet.Cells[0, i].Value.ToString();

                            // Middle-grid columns are created on first use, so the table only
                            // gains a column once some part has a value for it; cells with no
                            // matching attribute are left empty in both places.
                            if (!_dtMiddleGrid.Columns.Contains(strColumnName))
                                _dtMiddleGrid.Columns.Add(strColumnName);
                            dataRow[strColumnName] = attributeValue.Value;
                            Common.ApplyFormatting(worksheet.Cells[row, i], propertyItem, attributeValue.Value, true);
                        }
                    }
                }
            }
            _dtMiddleGrid.Rows.Add(dataRow);
            // Marks the new row as Unchanged so the DataTable does not report it as a pending
            // addition.
            _dtMiddleGrid.AcceptChanges();
            worksheet.Cells[worksheet.UsedRange.Address].WrapText = false;
            worksheet.Cells[worksheet.UsedRange.Address].Columns.AutoFit();
        }
        /// <summary>
        /// Rebuilds PropertyGroupList and PropertyItemList for the current tab, keeps groups
        /// collapsed as recorded in the given or captured state, then stores that state for the
        /// tab.
        /// </summary>
        private void UpdatePropertyGridData(List<PropertyGroupExpanderState> propertyGroupExpanderState = null)
        {
            if (PropertyItemList == null)
                PropertyItemList = new ObservableCollection<PropertyItem>();
            if (propertyGroupExpanderState == null)
            {
                // Without a passed-in state, the current list's collapsed groups are captured
                // before it is rebuilt; only collapsed groups are recorded, and every rebuilt
                // group starts with IsExpanded true.
                propertyGroupExpanderState = new List<PropertyGroupExpanderState>();
                PropertyItemList.Where(g => g.Group.IsExpanded == false).ToList().ForEach(propertyItem =>
                {
                    propertyGroupExpanderState.Add(new PropertyGroupExpanderState
                    {
                        Name = propertyItem.Group.ToString(),
                        IsExpanded = propertyItem.Group.IsExpanded.Value
                    });
                });
            }
            PropertyGroupList.Clear();
            var _propertyItemList = new List<PropertyItem>();
            switch (SelectedTabIndex)
            {
                case PressureNetworkWorkSheet.All:
                    // Items of type Both are copied so their group can be renamed without "Both";
                    // every other item is added as the same instance from PropertyItemListAll, so
                    // the renaming step further down also changes those originals.
                    PropertyItemListAll.ForEach(p =>
                    {
                        if (p.Type == NetworkType.Both)
                            _propertyItemList.Add(new PropertyItem
                            {
                                Group = new ExpandableGroupName { Name = p.Group.ToString().RemoveBothWord(), IsExpanded = true },
                                Name = p.Name,
                                DisplayName = p.DisplayName,
                                Id = p.Id,
                                IsReadOnly = p.IsReadOnly,
                                Type = p.Type,
                                DataType = p.DataType,
                                IsVisible = p.IsVisible
                            });
                        else
                            _propertyItemList.Add(p);
                    });
                    PropertyGroupListAll.ForEach(p =>
                    {
                        PropertyGroupList.Add(new ExpandableGroupName() { Name = p.ToString().RemoveBothWord() });
                    });
                    break;

                case PressureNetworkWorkSheet.PressureAppurtenance:
                    PropertyGroupListAll.ForEach(p =>
                    {
                        // Groups are chosen by matching text in their string form: those
                        // mentioning this tab's part type or "Both" are kept, shown with both
                        // words stripped.
                        if (p.ToString().Contains("PressureAppurtenance") || p.ToString().Contains("Both"))
                            PropertyGroupList.Add(new ExpandableGroupName() { Name = p.ToString().RemovePressureAppurtenanceWord().RemoveBothWord() });
                    });
                    PropertyItemListAll.ForEach(p =>
                    {
                        if (p.Type == NetworkType.Both || p.Type == NetworkType.PressureAppurtenance)
                            _propertyItemList.Add(new PropertyItem
                            {
                                Group = new ExpandableGroupName { Name = p.Group.ToString().RemovePressureAppurtenanceWord().RemoveBothWord(), IsExpanded = true },
                                Name = p.Name,
                                DisplayName = p.DisplayName,
                                Id = p.Id,
                                IsReadOnly = p.IsReadOnly,
                                Type = p.Type,
                                DataType = p.DataType,
                                IsVisible = p.IsVisible
                            });
                    });
                    break;

                case PressureNetworkWorkSheet.PressureFitting:
                    PropertyGroupListAll.ForEach(p =>
                    {
                        if (p.ToString().Contains("PressureFitting") || p.ToString().Contains("Both"))
                            PropertyGroupList.Add(new ExpandableGroupName() { Name = p.ToString().RemovePressureFittingWord().RemoveBothWord() });
                    });
                    PropertyItemListAll.ForEach(p =>
                    {
                        if (p.Type == NetworkType.Both || p.Type == NetworkType.PressureFitting)
                            _propertyItemList.Add(new PropertyItem
                            {
                                Group = new ExpandableGroupName { Name = p.Group.ToString().RemovePressureFittingWord().RemoveBothWord(), IsExpanded = true },
                                Name = p.Name,
                                DisplayName = p.DisplayName,
                                Id = p.Id,
                                IsReadOnly = p.IsReadOnly,
                                Type = p.Type,
                                DataType = p.DataType,
                                IsVisible = p.IsVisible
                            });
                    });
                    break;

                case PressureNetworkWorkSheet.PressurePipe:
                    PropertyGroupListAll.ForEach(p =>
                    {
                        if (p.ToString().Contains("PressurePipe") || p.ToString().Contains("Both"))
                            PropertyGroupList.Add(new ExpandableGroupName() { Name = p.ToString().RemovePressurePipeWord().RemoveBothWord() });
                    });
                    PropertyItemListAll.ForEach(p =>
                    {
                        if (p.Type == NetworkType.Both || p.Type == NetworkType.PressurePipe)
                            _propertyItemList.Add(new PropertyItem
                            {
                                Group = new ExpandableGroupName { Name = p.Group.ToString().RemovePressurePipeWord().RemoveBothWord(), IsExpanded = true },
                                Name = p.Name,
                                DisplayName = p.DisplayName,
                                Id = p.Id,
                                IsReadOnly = p.IsReadOnly,
                                Type = p.Type,
                                DataType = p.DataType,
                                IsVisible = p.IsVisible
                            });
                    });
                    break;
                default:
                    // Uses PropertyItemListAll itself rather than a copy, so the group renaming
                    // below writes directly into its items.
                    _propertyItemList = PropertyItemListAll;
                    break;
            }
            // Items are shown only while at least one network in the left grid is selected;
            // otherwise both lists are emptied.
            if (PressureNetworks.Where(i => i.IsSelected).Count() > 0)
            {
                _propertyItemList.ForEach(x => x.Group.Name = x.Group.ToString().RemoveBothWord().Trim());

                PropertyItemList.Clear();
                // Hidden items and dynamic attributes never appear in the property grid.
                _propertyItemList.Where(p => p.IsVisible && !p.IsDynamicAttribute).ToList().ForEach(PropertyItemList.Add);
                if (propertyGroupExpanderState != null)
                    PropertyItemList.ToList().ForEach(p =>
                    {
                        // States are matched by the group's string form, the same form used when
                        // they were captured, so a group keeps its collapsed state only if its
                        // name is unchanged after the renaming.
                        var propertyState = propertyGroupExpanderState.FirstOrDefault(g => p.Group.ToString() == g.Name);
                        if (propertyState != null)
                            p.Group.IsExpanded = propertyState.IsExpanded;
                    });
            }
            else if (PressureNetworks.Where(i => i.IsSelected).Count() == 0)
            {//Clear of property grid data and group when no object selected in left networks grid
                // Removal runs over a ToList snapshot because changing the collection while
                // enumerating it would throw; All is only used to visit each item, since Remove
                // returns true for items present in the snapshot.
                PropertyItemList.ToList().Where(x => !string.IsNullOrEmpty(x.Name)).All(i => PropertyItemList.Remove(i));
                PropertyGroupList.ToList().Where(x => !string.IsNullOrEmpty(x.ToString())).All(i => PropertyGroupList.Remove(i));
            }
            // Runs in both branches, so an empty grid stores an empty state list for the tab.
            AssignPropertyExpanderState(SelectedTabIndex);
        }
        /// <summary>
        /// Saves the collapsed groups of PropertyItemList into the UserSettings slot of the given
        /// tab; the default case saves nothing.
        /// </summary>
        private void AssignPropertyExpanderState(PressureNetworkWorkSheet selectedTabIndex)
        {
            if (PropertyItemList == null) return;
            var propertyGroupExpanderState = new List<PropertyGroupExpanderState>();
            // One entry is added per item, not per group: a collapsed group with 3 items yields 3
            // identical entries, and lookups take the first match.
            PropertyItemList.Where(g => !g.Group.IsExpanded.Value).ToList().ForEach(propertyItem =>
            {
                propertyGroupExpanderState.Add(new PropertyGroupExpanderState
                {
                    Name = propertyItem.Group.ToString(),
                    IsExpanded = propertyItem.Group.IsExpanded.Value
                });
            });
            switch (selectedTabIndex)
            {
                case PressureNetworkWorkSheet.All:
                    UserSettings.Default.AllTabPressureNetworkPropertyGroupExpanderState = propertyGroupExpanderState;
                    break;

                case PressureNetworkWorkSheet.PressureAppurtenance:
                    UserSettings.Default.AppurtenanceTabPropertyGroupExpanderState = propertyGroupExpanderState;
                    break;

                case PressureNetworkWorkSheet.PressureFitting:
                    UserSettings.Default.FittingTabPropertyGroupExpanderState = propertyGroupExpanderState;
                    break;

                case PressureNetworkWorkSheet.PressurePipe:
                    UserSettings.Default.PressurePipeTabPropertyGroupExpanderState = propertyGroupExpanderState;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Returns the saved state for the selected tab, or null for any other tab value;
        /// UpdatePropertyGridData treats null as a request to capture the state from the current
        /// list.
        /// </summary>
        private List<PropertyGroupExpanderState> GetCurrentTabPropertyGroupExpanderState()
        {
            switch (SelectedTabIndex)
            {
                case PressureNetworkWorkSheet.All:
                    return UserSettings.Default.AllTabPressureNetworkPropertyGroupExpanderState;

                case PressureNetworkWorkSheet.PressurePipe:
                    return UserSettings.Default.PressurePipeTabPropertyGroupExpanderState;

                case PressureNetworkWorkSheet.PressureFitting:
                    return UserSettings.Default.FittingTabPropertyGroupExpanderState;

                case PressureNetworkWorkSheet.PressureAppurtenance:
                    return UserSettings.Default.AppurtenanceTabPropertyGroupExpanderState;

                default:
                    return null;
            }
        }
        /// <summary>
        /// Refills PressureNetworkElements with the parts of the selected tab's type, or all parts
        /// for All and unknown tabs, in the current sort order.
        /// </summary>
        private void UpdatePressureNetworkElementsGridData()
        {
            if (PressureNetworkElements == null)
                PressureNetworkElements = new ObservableCollection<PressureNetworkPart>();

            IEnumerable<PressureNetworkPart> networkElements;
            switch (SelectedTabIndex)
            {
                case PressureNetworkWorkSheet.All:
                    networkElements = PressureNetworkParts;
                    break;

                case PressureNetworkWorkSheet.PressureAppurtenance:
                    networkElements = PressureNetworkParts.Where(p => p.Type == NetworkType.PressureAppurtenance);
                    break;

                case PressureNetworkWorkSheet.PressureFitting:
                    networkElements = PressureNetworkParts.Where(p => p.Type == NetworkType.PressureFitting);
                    break;

                case PressureNetworkWorkSheet.PressurePipe:
                    networkElements = PressureNetworkParts.Where(p => p.Type == NetworkType.PressurePipe);
                    break;
                default:
                    networkElements = PressureNetworkParts;
                    break;
            }

            // The Where filters above are deferred and run only at the ToList call below, after
            // the collection has been cleared.
            PressureNetworkElements.Clear();

            // Any direction other than Ascending takes the descending branch; a sort column other
            // than name, description or network leaves the filtered order unchanged.
            if (_currentPartsListSortDirection == ListSortDirection.Ascending)
            {
                //sorting
                if (_currentPartsListSortColumn.ToLower() == "name")
                {
                    // The alphanumeric comparer orders embedded numbers by value, so "Pipe 2"
                    // sorts before "Pipe 10".
                    networkElements = networkElements.OrderBy(e => e.Name, new Classes.Extensions.AlphanumComparator<string>());
                }
                else if (_currentPartsListSortColumn.ToLower() == "description")
                {
                    networkElements = networkElements.OrderBy(e => e.Description);
                }
                else if (_currentPartsListSortColumn.ToLower() == "network")
                {
                    networkElements = networkElements.OrderBy(e => e.NetworkInformation.Name);
                }
            }
            else
            {
                //reverse sorting
                if (_currentPartsListSortColumn.ToLower() == "name")
                {
                    networkElements = networkElements.OrderByDescending(e => e.Name, new Classes.Extensions.AlphanumComparator<string>());
                }
                else if (_currentPartsListSortColumn.ToLower() == "description")
                {
                    networkElements = networkElements.OrderByDescending(e => e.Description);
                }
                else if (_currentPartsListSortColumn.ToLower() == "network")
                {
                    networkElements = networkElements.OrderByDescending(e => e.NetworkInformation.Name);
                }
            }

            // ToList runs the whole query before any item is added to the bound collection.
            networkElements.ToList().ForEach(p => PressureNetworkElements.Add(p));
        }
        /// <summary>
        /// After a network selection change, refreshes every control, then raises change
        /// notifications so the views bound to the property list and element list read them again.
        /// </summary>
        private void OnPressureNetworkSelectionChanged(object obj)
        {
            RefreshDataInAllControls(false);
            RaisePropertyChanged("PropertyItemList");
            RaisePropertyChanged("PressureNetworkElements");
        }
    }
}
