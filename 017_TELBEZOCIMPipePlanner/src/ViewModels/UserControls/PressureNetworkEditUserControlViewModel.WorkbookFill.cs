/*
 * Moves pressure network parts picked in the drawing into the editing workbook and keeps a keyed
 * DataTable of attribute values, _dtMiddleGrid, in step with it. AddSelectedPartsFromDocument
 * filters the selection by the active tab and passes the matching parts to AddPartsToWorkBook,
 * which drops parts already in the workbook and writes the rest to the sheets; parts of the other
 * types go straight into the table. AppendPropertyItemToSheet adds one column per property to the
 * sheet and fills it through FillAttributeToSheet, which also copies each value into the table.
 * BindDefaultWorkBookHeaders must run before the table is searched, because it creates the long ID
 * primary key that the Rows.Find calls here need.
 */
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.Functions.MVVM;
using SpreadsheetGear;
using SpreadsheetGear.Data;
using SpreadsheetGear.Windows.Controls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Visibility = System.Windows.Visibility;
using TELBEZO.CIM.PipePlanner.ViewModels.Windows;
using TELBEZO.CIM.PipePlanner.Extension;
using TELBEZO.C3D.Shared.ViewModels;
using System.ComponentModel;

namespace TELBEZO.CIM.PipePlanner.ViewModels.UserControls
{
    internal partial class PressureNetworkEditUserControlViewModel : CivilViewModelBase
    {
        /// <summary>
        /// Reads the current drawing selection and routes it by tab. Parts matching the tab's type
        /// go through AddPartsToWorkBook. On the pipe, fitting or appurtenance tab, parts of the
        /// other types not yet tracked are written only to _dtMiddleGrid and
        /// PressureNetworkPartsAddedToWorkbook. The window is restored and raised afterwards even
        /// when nothing was selected.
        /// </summary>
        private void AddSelectedPartsFromDocument()
        {
            List<PressureNetworkPart> ppParts = PressureNetworkUtility.GetPressureNetworkPartsFromSelection();
            if (ppParts != null && ppParts.Count() > 0)
            {
                List<PressureNetworkPart> ppNetworkParts = new List<PressureNetworkPart>();
                if (SelectedTabIndex == PressureNetworkWorkSheet.PressurePipe)
                {
                    ppNetworkParts.AddRange(ppParts.Where(p => (p.Type == NetworkType.PressurePipe)));
                }
                else if (SelectedTabIndex == PressureNetworkWorkSheet.PressureFitting)
                {
                    ppNetworkParts.AddRange(ppParts.Where(p => (p.Type == NetworkType.PressureFitting)));
                }
                else if (SelectedTabIndex == PressureNetworkWorkSheet.PressureAppurtenance)
                {
                    ppNetworkParts.AddRange(ppParts.Where(p => (p.Type == NetworkType.PressureAppurtenance)));
                }
                else
                {
                    // On any other tab the whole selection is used and the same list object is
                    // passed on, so the removal of already present parts inside AddPartsToWorkBook
                    // also shrinks ppParts for the steps below.
                    ppNetworkParts = ppParts;
                }

                AddPartsToWorkBook(ppNetworkParts);

                List<PressureNetworkPart> leftParts = new List<PressureNetworkPart>();

                if (SelectedTabIndex == PressureNetworkWorkSheet.PressurePipe)
                {
                    if (ppParts.Any(p => p.Type == NetworkType.PressureFitting || p.Type == NetworkType.PressureAppurtenance))
                    {
                        // Example on the pipe tab: two pipes, one fitting and one appurtenance are
                        // selected, and the appurtenance is already in
                        // PressureNetworkPartsAddedToWorkbook; leftParts then holds just the
                        // fitting.
                        leftParts.AddRange(ppParts.Where(p => ((p.Type == NetworkType.PressureFitting || p.Type == NetworkType.PressureAppurtenance) && (!PressureNetworkPartsAddedToWorkbook.Any(s => s.NetworkPartId == p.NetworkPartId)))));
                    }
                }

                if (SelectedTabIndex == PressureNetworkWorkSheet.PressureFitting)
                {
                    if (ppParts.Any(p => p.Type == NetworkType.PressurePipe || p.Type == NetworkType.PressureAppurtenance))
                    {
                        leftParts.AddRange(ppParts.Where(p => ((p.Type == NetworkType.PressurePipe || p.Type == NetworkType.PressureAppurtenance) && (!PressureNetworkPartsAddedToWorkbook.Any(pipe => pipe.NetworkPartId == p.NetworkPartId)))));
                    }
                }
                if (SelectedTabIndex == PressureNetworkWorkSheet.PressureAppurtenance)
                {
                    if (ppParts.Any(p => p.Type == NetworkType.PressurePipe || p.Type == NetworkType.PressureFitting))
                    {
                        leftParts.AddRange(ppParts.Where(p => ((p.Type == NetworkType.PressurePipe || p.Type == NetworkType.PressureFitting) && (!PressureNetworkPartsAddedToWorkbook.Any(pipe => pipe.NetworkPartId == p.NetworkPartId)))));
                    }
                }

                if (leftParts.Count > 0)
                {
                    // These parts get rows in the middle-grid table with the properties already in
                    // the workbook, leave the left grid, and are recorded as added, so selecting
                    // the same parts again is filtered out by the Any checks above.
                    FillAttributeToDataTable(PropertiesAddedToWorkbook, leftParts);
                    RemoveLeftGridItem(leftParts);
                    PressureNetworkPartsAddedToWorkbook.AddRange(leftParts);
                }

                UpdatePressureNetworkElementsGridData();
                var hasChanged = false;
                // Any network owning a selected part is switched on. The refresh runs once after
                // the loop, not once per network, and only if a flag actually changed.
                foreach (var network in PressureNetworks)
                {
                    if (network.IsSelected == false && ppParts.Any(x => x.NetworkInformation.NetworkId == network.NetworkId))
                    {
                        network.IsSelected = true;
                        hasChanged = true;
                    }
                }
                if (hasChanged)
                    OnNetworkSelectionChanged(null);
                MainViewModel.EnabledDisabledOKApplyExportButtons();
            }

            MainViewModel.Window.WindowState = WindowState.Normal;
            // Setting Topmost to true and straight back to false brings the window to the front
            // without leaving it pinned above other windows.
            MainViewModel.Window.Topmost = true;
            MainViewModel.Window.Topmost = false;
            MainViewModel.Window.Activate();
        }

        /// <summary>
        /// Reloads every control by passing false to RefreshDataInAllControls, then notifies the
        /// bindings for PropertyItemList and PressureNetworkElements. The parameter is ignored, so
        /// null is accepted.
        /// </summary>
        private void OnNetworkSelectionChanged(object parameter)
        {
            RefreshDataInAllControls(false);
            RaisePropertyChanged("PropertyItemList");
            RaisePropertyChanged("PressureNetworkElements");
        }

        /// <summary>
        /// Writes attribute values for the given parts into _dtMiddleGrid, one row per part keyed
        /// by NetworkPartId and one column per property DisplayName. Values are fetched in one
        /// GetAttributesValues call and matched by part and attribute Id. A missing value leaves
        /// that cell unchanged.
        /// </summary>
        private List<AttributeValue> FillAttributeToDataTable(List<PropertyItem> propertyItems, List<PressureNetworkPart> pressureNetworkParts)
        {
            List<AttributeValue> attribValues = GetAttributesValues(pressureNetworkParts, propertyItems);

            foreach (var ppPart in pressureNetworkParts)
            {
                var dr = _dtMiddleGrid.Rows.Find(ppPart.NetworkPartId);
                if (dr == null)
                {
                    dr = _dtMiddleGrid.NewRow();
                    dr["ID"] = ppPart.NetworkPartId;
                    _dtMiddleGrid.Rows.Add(dr);
                }
                foreach (var par in propertyItems)
                {
                    if (!_dtMiddleGrid.Columns.Contains(par.DisplayName))
                    {
                        // Columns added by name alone have type string.
                        _dtMiddleGrid.Columns.Add(par.DisplayName);
                    }
                    AttributeValue attValue = attribValues.FirstOrDefault(a => (a.PartId == ppPart.NetworkPartId) && (a.AttributeId == par.Id));
                    if (attValue != null)
                    {
                        dr[par.DisplayName] = attValue.Value;
                    }
                }
            }
            // AcceptChanges commits the new rows and values, so the table reports no pending
            // changes.
            _dtMiddleGrid.AcceptChanges();
            return attribValues;
        }

        /// <summary>
        /// Removes from the caller's list, in place, each part whose id is already in the workbook.
        /// It then writes the rest to the sheets, reapplies the active sort and refreshes the grids
        /// and buttons. The finally block ends the progress display on every path, including the
        /// early return for a null or empty list. Exceptions are shown to the user rather than
        /// thrown.
        /// </summary>
        internal void AddPartsToWorkBook(List<PressureNetworkPart> pressureNetworkParts, bool bRemovePartsFromLeftGrid = true)
        {
            MainViewModel.UpdateProgressState(-1, "Processing..", "Please wait...", true, false);
            MainViewModel.IsFormEnable = true;

            try
            {
                if ((pressureNetworkParts == null || pressureNetworkParts.Count == 0))
                {
                    return;
                }

                List<int> ids = WbViewParts.GetCurrentWorkbookParts();
                // Example: with ids 5 and 7 already in the workbook and parts 5, 6 and 7 passed
                // in, only part 6 remains and is passed on.
                pressureNetworkParts.RemoveAll(p => ids.Any(id => p.NetworkPartId == id));

                AddPartsToSheets(pressureNetworkParts, bRemovePartsFromLeftGrid);

                List<PropertyItem> finalPropertyItems = new List<PropertyItem>();

                if (finalPropertyItems.Count() > 0)
                {
                    RefreshSheetAndProperties(finalPropertyItems);
                    finalPropertyItems.Clear();
                }

                MainViewModel.UpdateProgressState(85, "Processing..", "Please wait...", true, false);

                // The stored sort is reapplied only while its column is still one of the workbook
                // properties, compared case-insensitively. The lock is held just for the sort and
                // is released even if the sort throws.
                if (!string.IsNullOrEmpty(_currentSortColumn) && PropertiesAddedToWorkbook.Any(p => p.DisplayName.ToLower() == this._currentSortColumn.ToLower()))
                {
                    try
                    {
                        WbViewParts.GetLock();
                        SortWorkBookSheetByProperty(_currentSortColumn, _currentSortOrder);
                    }
                    finally
                    {
                        WbViewParts.ReleaseLock();
                    }
                }

                UpdatePressureNetworkElementsGridData();
                UpdatePropertyGridData(null);

                MainViewModel.EnabledDisabledOKApplyExportButtons();
            }
            catch (Exception ex)
            {
                ExceptionHandler.Show(ex, "Unable to move parts,", WindowHandle);
            }
            finally
            {
                MainViewModel.FinishProgress();
                MainViewModel.IsFormEnable = true;
            }
        }

        /// <summary>
        /// Appends one column per property to the right of the used range under the workbook lock,
        /// writing a formatted header in row 0 and the values through FillAttributeToSheet. On any
        /// tab except the network tab it also fills _dtMiddleGrid for parts and properties whose
        /// type differs from the tab's type. Exceptions are swallowed, and the lock is released in
        /// every case.
        /// </summary>
        private void AppendPropertyItemToSheet(List<PropertyItem> propertyItems, IWorksheet worksheet)
        {
            ProgressEventArgs progeventargs = new ProgressEventArgs(true, false);

            try
            {
                WbViewParts.GetLock();

                IRange rg = worksheet.Cells;
                // This zero-based index equals the number of used columns, which is the first
                // empty column when the used range starts at column A.
                int columnIndex = worksheet.UsedRange.ColumnCount;

                int cnt = propertyItems.Count;
                int lp = 50;

                List<AttributeValue> attribValues = GetAttributesValues(PressureNetworkPartsAddedToWorkbook, propertyItems);

                foreach (var par in propertyItems)
                {
                    IRange cl = rg[0, columnIndex];

                    string headerName = par.DisplayName;
                    cl.Value = headerName;
                    Common.AddHeaderFormatting(cl);

                    FillAttributeToSheet(worksheet, columnIndex, headerName, attribValues);

                    // Recomputed from the used range after each fill, since the header just
                    // written widened it by one column.
                    columnIndex = worksheet.UsedRange.ColumnCount;

                    // Progress is lp*90/(cnt+50) in integer division, with lp starting at 50. For
                    // cnt = 10 it reports 75, 76 and so on, up to 88 for the last property, so it
                    // stays below 90.
                    ProgressReporter.RaiseProgressEvent(progeventargs, "Sheet changed..", "Please wait...", lp++ * 90 / (cnt + 50)); //Complete calulation 90%
                }

                if (SelectedTabIndex != PressureNetworkWorkSheet.PressureNetwork)
                {
                    List<PressureNetworkPart> ppParts = null;
                    // Keeps parts whose type is not the tab's own type; on the pipe tab these are
                    // fittings and appurtenances, which are written to the data table below. The
                    // final else serves the appurtenance tab and any other tab value that is not
                    // the network tab.
                    if (SelectedTabIndex == PressureNetworkWorkSheet.PressurePipe)
                        ppParts = PressureNetworkPartsAddedToWorkbook.Where(p => (p.Type == NetworkType.Both || p.Type != NetworkType.PressurePipe)).ToList();
                    else if (SelectedTabIndex == PressureNetworkWorkSheet.PressureFitting)
                        ppParts = PressureNetworkPartsAddedToWorkbook.Where(p => (p.Type == NetworkType.Both || p.Type != NetworkType.PressureFitting)).ToList();
                    else
                        ppParts = PressureNetworkPartsAddedToWorkbook.Where(p => (p.Type == NetworkType.Both || p.Type != NetworkType.PressureAppurtenance)).ToList();


                    // Properties are narrowed by the same type rule, so these parts are given only
                    // properties not tied to the tab's own type.
                    List<PropertyItem> propertyItemsTemp = null;
                    if (SelectedTabIndex == PressureNetworkWorkSheet.PressurePipe)
                        propertyItemsTemp = propertyItems.Where(a => (a.Type == NetworkType.Both || a.Type != NetworkType.PressurePipe)).ToList();
                    else if (SelectedTabIndex == PressureNetworkWorkSheet.PressureFitting)
                        propertyItemsTemp = propertyItems.Where(a => (a.Type == NetworkType.Both || a.Type != NetworkType.PressureFitting)).ToList();
                    else
                        propertyItemsTemp = propertyItems.Where(a => (a.Type == NetworkType.Both || a.Type != NetworkType.PressureAppurtenance)).ToList();

                    FillAttributeToDataTable(propertyItemsTemp, ppParts);
                }

                // Matching is by Id, so items are hidden even when their display names differ.
                PropertyItemListAll.ForEach(p =>
                {
                    if (propertyItems.Any(pi => pi.Id == p.Id))
                    {
                        p.IsVisible = false;
                    }
                });
            }
            catch (Exception)
            {
            }
            finally
            {
                WbViewParts.ReleaseLock();
            }
        }

        /// <summary>
        /// Copies one attribute's values into a sheet column and into the same-named _dtMiddleGrid
        /// column, row by row, using the part id stored in column 0 of each sheet row. Each cell is
        /// first formatted as empty, honoring the property's read-only flag. Only cells with a
        /// matching value get the value's own formatting. A failing row is skipped by the empty
        /// catch, and at the end the used range is autofit with wrapping turned off.
        /// </summary>
        private void FillAttributeToSheet(IWorksheet worksheet, int column, string attribute, List<AttributeValue> attributeValues)
        {
            if (!_dtMiddleGrid.Columns.Contains(attribute))
            {
                _dtMiddleGrid.Columns.Add(attribute);
            }

            // Row 0 holds the headers, so data starts at row 1 and runs to UsedRange.RowCount - 1.
            for (int row = 1; row < worksheet.UsedRange.RowCount; row++)
            {
                try
                {
                    string partNetworkId = (worksheet.Cells[row, 0].Value)?.ToString();

                    var dr = _dtMiddleGrid.Rows.Find(partNetworkId);
                    if (dr == null)
                    {
                        dr = _dtMiddleGrid.NewRow();
                        // A blank or non-numeric id makes long.Parse throw, and the catch turns
                        // that into a skipped row.
                        dr[0] = long.Parse(partNetworkId);
                        _dtMiddleGrid.Rows.Add(dr);
                    }

                    PropertyItem propertyItem = PropertiesAddedToWorkbook.GetCellPropertyItem(attribute);
                    Common.FormatEmptyCell(worksheet.Cells.Range[row, column], propertyItem?.IsReadOnly ?? false, true);

                    // The part is found by comparing both ids as strings passed through
                    // GetForMatchValue, not by numeric equality.
                    PressureNetworkPart ppPart = PressureNetworkPartsAddedToWorkbook.Where(x => (x.NetworkPartId.ToString().GetForMatchValue() == (partNetworkId.GetForMatchValue()))).FirstOrDefault();
                    if (ppPart != null && attributeValues != null)
                    {
                        AttributeValue attValue = attributeValues.FirstOrDefault(a => (a.PartId == ppPart.NetworkPartId) && (a.AttributeId == propertyItem.Id));
                        if (attValue != null)
                        {
                            dr[attribute] = attValue.Value;
                            // AcceptChanges runs once per written value here, unlike
                            // FillAttributeToDataTable, which commits once at the end.
                            _dtMiddleGrid.AcceptChanges();
                            Common.ApplyFormatting(worksheet.Cells[row, column], propertyItem, attValue.Value, true);
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            worksheet.Cells[worksheet.UsedRange.Address].WrapText = false;
            worksheet.Cells[worksheet.UsedRange.Address].Columns.AutoFit();
        }

        /// <summary>
        /// Writes the standard headers through Common. Only while the table has no columns, it then
        /// creates the long ID column and makes it the primary key that Rows.Find in this class
        /// depends on.
        /// </summary>
        internal void BindDefaultWorkBookHeaders(IWorksheet workSheet)
        {
            Common.BindDefaultWorkBookHeaders(workSheet);

            if (_dtMiddleGrid.Columns.Count == 0)
            {
                DataColumn idColumn = _dtMiddleGrid.Columns.Add("ID", typeof(long));
                _dtMiddleGrid.PrimaryKey = new DataColumn[] { idColumn };
            }
        }

        /// <summary>
        /// Adds to PropertiesAddedToWorkbook a copy of each property whose Id is not already there,
        /// with a suffixed display name and a group name tagged by part type. A repeated Id,
        /// including one repeated within the input, is added only once.
        /// </summary>
        private void AddItemToTempPropertyList(List<PropertyItem> propertyItems)
        {
            foreach (var propItem in propertyItems)
            {
                if (!PropertiesAddedToWorkbook.Any(p => p.Id == propItem.Id))
                {
                    PropertyItem pi = new PropertyItem()
                    {
                        Name = propItem.Name,
                        DisplayName = propItem.AddSuffixToPropertyName(),
                        Id = propItem.Id,
                        Type = propItem.Type,
                        Group = propItem.Group,
                        DataType = propItem.DataType,
                        StartRange = propItem.StartRange,
                        EndRange = propItem.EndRange,
                        IsReadOnly = propItem.IsReadOnly
                    };

                    // A type suffix is appended unless the group's string form already contains
                    // the marker tested for that type. For example, group name "Flow" with Type
                    // PressureFitting becomes "Flow - Fitting", and a null name becomes just " -
                    // Fitting".
                    if ((pi.Type == NetworkType.Both) && (!pi.Group.ToString().Contains("- Both")))
                    {
                        pi.Group.Name = pi.Group.Name?.ToString() + " - Both";
                    }
                    else if ((pi.Type == NetworkType.PressureAppurtenance) && (!pi.Group.ToString().Contains("- PressureAppurtenance")))
                    {
                        pi.Group.Name = pi.Group.Name?.ToString() + " - Appurtenance";
                    }
                    else if ((pi.Type == NetworkType.PressureFitting) && (!pi.Group.ToString().Contains("- PressureFitting")))
                    {
                        pi.Group.Name = pi.Group.Name?.ToString() + " - Fitting";
                    }
                    else if ((pi.Type == NetworkType.PressurePipe) && (!pi.Group.ToString().Contains("- PressurePipe")))
                    {
                        pi.Group.Name = pi.Group.Name?.ToString() + " - Pipe";
                    }
                    PropertiesAddedToWorkbook.Add(pi);
                }
            }
        }
    }
}
