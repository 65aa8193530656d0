/*
 * Loads pressure network parts into a worksheet and a matching data table, and filters the
 * property panel for the selected worksheet tab. GetProperties fills ColumnPropertyItemList.
 * Prepare passes that list to Get_AVP to collect attribute values, and AddRow uses it to match
 * header cells to properties. Prepare holds the document lock and drives the progress bar while
 * rows are added, and releases both in its finally block. FilterPropertyItemList rebuilds
 * PropertyItemList and GroupNameList for SelectedTabIndex, restores group expander states by group
 * name, and then stores them per tab through SavePropertyGroupExpanderState, which
 * GetPropertyGroupExpanderState reads back.
 */
using Autodesk.Aec.ApplicationServices;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Delegates;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.CIM.PipePlanner.Extension;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.Wpf.Shared.Commands;
using System.Data;
using System;
using TELBEZO.Wpf.Shared.ViewModels;
using Autodesk.Civil.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;

using SpreadsheetGear;
using SpreadsheetGear.Advanced.Cells;
using TELBEZO.C3D.Extension;
using Autodesk.AutoCAD.Colors;
using Autodesk.Aec.DatabaseServices;
using TELBEZO.CIM.PipePlanner.Models;
using TELBEZO.Licensing.Client2;
using TELBEZO.Licensing.Client2.Models;
using System.Collections.Generic;
using System.Linq;
using TELBEZO.CIM.PipePlanner.Helpers;
using System.Collections.ObjectModel;
using System.ComponentModel;
using static TELBEZO.CIM.PipePlanner.Models.PressureNetworkEditUserControlModel;
using static TELBEZO.CIM.PipePlanner.Classes.Extensions;
using static TELBEZO.CIM.PipePlanner.Helpers.Common;
using ACAD = Autodesk.AutoCAD.ApplicationServices.Application;
using WF = System.Windows.Forms;
using TELBEZO.CIM.PipePlanner.ViewModels.Screens;
using TELBEZO.CIM.PipePlanner.Constants;
using System.Windows;

namespace TELBEZO.CIM.PipePlanner.ViewModels.UserControls
{
    partial class PressureNetworkEditUserControlViewModel : CivilViewModelBase
    {
        #region Methods

        /// <summary>
        /// Adds a copy of each incoming property to ColumnPropertyItemList unless an item with the
        /// same Id is already there, so repeated calls and duplicates within one list give only one
        /// column per Id. The copy takes its DisplayName from GetDisplayName rather than from the
        /// source item's DisplayName.
        /// </summary>
        private void GetProperties(List<PropertyItem> propertyItemsList)
        {
            foreach (PropertyItem propertyItem in propertyItemsList)
            {
                if (!ColumnPropertyItemList.Any(p => p.Id == propertyItem.Id))
                {
                    PropertyItem objPropertyItem = new PropertyItem
                    {
                        Name = propertyItem.Name,
                        DisplayName = propertyItem.GetDisplayName(),
                        Id = propertyItem.Id,
                        Type = propertyItem.Type,
                        Group = propertyItem.Group,
                        DataType = propertyItem.DataType,
                        StartRange = propertyItem.StartRange,
                        EndRange = propertyItem.EndRange,
                        IsReadOnly = propertyItem.IsReadOnly
                    };

                    // At most one suffix is appended per item, chosen by Type. The Contains check
                    // on the group text keeps a group that already carries its marker from being
                    // suffixed again. Items whose Type matches no branch keep their group name
                    // unchanged.
                    if (objPropertyItem.Type == NetworkType.Both && !objPropertyItem.Group.ToString().Contains(SwitchClass.LocationAndServices))
                    {
                        objPropertyItem.Group.Name = objPropertyItem.Group.Name + SwitchClass.LocationServices;
                    }
                    else if (objPropertyItem.Type == NetworkType.PressureAppurtenance && !objPropertyItem.Group.ToString().Contains(SwitchClass.Appurtenance))
                    {
                        objPropertyItem.Group.Name = objPropertyItem.Group.Name + SwitchClass.AppurtenanceServices;
                    }
                    else if (objPropertyItem.Type == NetworkType.PressureFitting && !objPropertyItem.Group.ToString().Contains(SwitchClass.Fitting))
                    {
                        objPropertyItem.Group.Name = objPropertyItem.Group.Name + SwitchClass.FittingServices;
                    }
                    else if (objPropertyItem.Type == NetworkType.PressurePipe && !objPropertyItem.Group.ToString().Contains(SwitchClass.Pipe))
                    {
                        objPropertyItem.Group.Name = objPropertyItem.Group.Name + SwitchClass.PipeServices;
                    }

                    ColumnPropertyItemList.Add(objPropertyItem);
                }
            }
        }

        /// <summary>
        /// Collects attribute values once for all parts and columns, then appends a worksheet row
        /// and a data table row for each part not already listed by DocumentLock. When postAction
        /// is true, each added part is also removed from RemovedList and added to WarningList.
        /// </summary>
        private void Prepare(List<global::TELBEZO.CIM.PipePlanner.Classes.PressureNetworkPart> lstNetworkParts, bool postAction = true)
        {
            try
            {
                DocumentLock.GetLock();
                PressureNetworkVM.UpdateProgressState(10, SwitchClass.PreparingData, SwitchClass.PleaseWait, true, false);
                // Attribute values for every part and every column are gathered in one call, so
                // AddRow only searches this list for each cell instead of reading each part again.
                List<AttributeValue> lstAttributeValues = Get_AVP(lstNetworkParts, ColumnPropertyItemList);
                PressureNetworkVM.UpdateProgressState(30, SwitchClass.PreparingData, SwitchClass.PleaseWait, true, false);
                ///LoadData

                foreach (global::TELBEZO.CIM.PipePlanner.Classes.PressureNetworkPart pressureNetworkPart in lstNetworkParts)
                {
                    // Parts whose id already appears in DocumentLock.GetNetworkPartIds() are
                    // skipped, so a part is only added when that list does not contain it.
                    if (DocumentLock.GetNetworkPartIds().Any(id => id == pressureNetworkPart.NetworkPartId) == false)
                    {
                        // The row count of the used range is the index of the first empty row. For
                        // example, a header row plus three part rows gives RowCount 4, so the new
                        // part is written to zero-based row 4, directly under the last one.
                        var CellsCount = ActiveWorkBook.UsedRange.RowCount;
                        AddRow(ActiveWorkBook, CellsCount, pressureNetworkPart, lstAttributeValues);
                        if (postAction)
                        {
                            //Performing cleanup action for the removed PressureNetworkParts
                            RemovePressureNetworkPart(pressureNetworkPart);
                            // Adding PressureNetworkPart to the list of present PressureNetworkParts
                            WarningList.Add(pressureNetworkPart);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Rethrown unchanged so the caller sees the original exception and stack trace.
                throw;
            }
            finally
            {
                // This also runs after the catch rethrows, so the lock is always released and the
                // progress bar always finished, even when loading fails partway.
                DocumentLock.ReleaseLock();
                PressureNetworkVM.FinishProgress();
            }
        }

        /// <summary>
        /// Removes every RemovedList entry with this part's id, not only the first one. If no entry
        /// matches, nothing changes.
        /// </summary>
        private void RemovePressureNetworkPart(global::TELBEZO.CIM.PipePlanner.Classes.PressureNetworkPart pressureNetworkPart)
        {
            RemovedList.RemoveAll(a => a.NetworkPartId.Equals(pressureNetworkPart.NetworkPartId));
        }

        /// <summary>
        /// This function removes all the PressureNetworkParts from the removed list
        /// </summary>
        private void CleanupRemovedPressureNetworkParts(List<global::TELBEZO.CIM.PipePlanner.Classes.PressureNetworkPart> lstNetworkParts)
        {
            // Each part is handled on its own, and parts that are not in RemovedList are ignored.
            foreach (global::TELBEZO.CIM.PipePlanner.Classes.PressureNetworkPart pressureNetworkPart in lstNetworkParts)
            {
                RemovePressureNetworkPart(pressureNetworkPart);
            }
        }

        /// <summary>
        /// This function adds new row of data to the excel workbook
        /// </summary>
        /// <param name="activeWorkbook"></param>
        /// <param name="rowNumber"></param>
        /// <param name="pressureNetworkPart"></param>
        /// <param name="lstAttributeValues"></param>
        private void AddRow(IWorksheet activeWorkbook, int rowNumber, global::TELBEZO.CIM.PipePlanner.Classes.PressureNetworkPart pressureNetworkPart, List<AttributeValue> lstAttributeValues)
        {
            // Column 0 holds the part id as text, with a grey fill and a thin dark border that set
            // it apart from the property columns filled below.
            activeWorkbook.Cells.Range[rowNumber, 0].Value = pressureNetworkPart.NetworkPartId.ToString();
            activeWorkbook.Cells.Range[rowNumber, 0].Interior.Color = SpreadsheetGear.Color.FromArgb(232, 232, 232);
            activeWorkbook.Cells.Range[rowNumber, 0].Borders.Color = SpreadsheetGear.Color.FromArgb(10, 10, 10);
            activeWorkbook.Cells.Range[rowNumber, 0].Borders.Weight = BorderWeight.Thin;

            // The data table row mirrors the worksheet row. Column 0 receives the id value itself,
            // and the other fields are keyed by header text as they are filled.
            System.Data.DataRow dr = OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH.NewRow();
            dr[0] = pressureNetworkPart.NetworkPartId;

            // Read after column 0 is written, so the count covers every header column. The loop
            // starts at 1 to skip the id column.
            int columnCount = activeWorkbook.UsedRange.ColumnCount;

            if (ColumnPropertyItemList.Count > 0)
            {
                for (int col = 1; col < columnCount; col++)
                {
                    // Row 0 holds the property Id for each column. Each header cell must have a
                    // value, because ToString on a null Value throws.
                    string XMLKeyColumnName = activeWorkbook.Cells[0, col].Value.ToString().Trim();

                    var propertyItem = ColumnPropertyItemList.FindById(XMLKeyColumnName);
                    // A column whose header matches no property, or for which this part has no
                    // attribute value, is skipped, so its cell and its table field stay empty.
                    if (propertyItem == null) continue;


                    AttributeValue attributeValue = lstAttributeValues.FirstOrDefault(a => a.NetworkPartId.Equals(pressureNetworkPart.NetworkPartId) && a.Id.Equals(propertyItem.Id));
                    if (attributeValue == null) continue;


                    var isChecked = activeWorkbook.Cells[0, col].Value.ToString();

                    // Table columns are created the first time a header is seen and are named with
                    // the untrimmed header text, whereas the property lookup above used the
                    // trimmed text.
                    if (!OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH.Columns.Contains(isChecked))
                    {
                        OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH.Columns.Add(isChecked);
                    }
                    dr[isChecked] = attributeValue.Value;

                    // The cell's appearance is set from the property definition together with the
                    // value written to the cell.
                    ApplyCellInteriorPattern(activeWorkbook.Cells[rowNumber, col], propertyItem, attributeValue.Value, true);
                }
            }

            OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH.Rows.Add(dr);
            // AcceptChanges commits the new row, and any other pending edits in the table, so the
            // table reports them as Unchanged rather than Added.
            OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH.AcceptChanges();
            // Wrapping and AutoFit are applied to the whole used range each time a row is added,
            // so earlier rows are fitted again on every call.
            activeWorkbook.Cells[activeWorkbook.UsedRange.Address].WrapText = false;
            activeWorkbook.Cells[activeWorkbook.UsedRange.Address].Columns.AutoFit();
        }

        /// <summary>
        /// This function fills the property items and group names for the selected tab
        /// </summary>
        /// <param name="propertyGroupExpanderState"></param>
        private void FilterPropertyItemList(List<PropertyGroupExpanderState> propertyGroupExpanderState = null)
        {
            // Created on first use so that the snapshot and Clear calls below always have a list
            // to work on.
            if (PropertyItemList == null)
            {
                PropertyItemList = new ObservableCollection<PropertyItem>();
            }

            // With no saved state passed in, the current expander state is captured from the
            // existing list before it is rebuilt. The first item seen for each group name decides
            // that group's IsExpanded value.
            if (propertyGroupExpanderState == null)
            {
                propertyGroupExpanderState = new List<PropertyGroupExpanderState>();
                PropertyItemList.Where(p => p.Group != null).ToList().ForEach(p =>
                {
                    if (!propertyGroupExpanderState.Any(s => s.GroupName == p.Group.Name))
                    {
                        propertyGroupExpanderState.Add(new PropertyGroupExpanderState { GroupName = p.Group.Name, IsExpanded = p.Group.IsExpanded });
                    }
                });
            }

            // GroupNameList is cleared for every tab, and the default case adds no groups, so it
            // stays empty there.
            GroupNameList.Clear();
            List<PropertyItem> propertyItemList = new List<PropertyItem>();

            // The tab cases keep groups whose text contains the tab's marker or
            // LocationAndServices, which match the suffixes added in GetProperties. Items of type
            // Both appear on every tab.
            switch (SelectedTabIndex)
            {
                case PressureNetworkWorkSheet.All:
                    AllPropertyItemList.ForEach(p => propertyItemList.Add(p));
                    AllGroupNameList.ForEach(g => GroupNameList.Add(g));
                    break;
                case PressureNetworkWorkSheet.PressureAppurtenance:
                    AllGroupNameList.ForEach(g =>
                    {
                        if (g.ToString().Contains(SwitchClass.Appurtenance) || g.ToString().Contains(SwitchClass.LocationAndServices))
                        {
                            GroupNameList.Add(g);
                        }
                    });
                    AllPropertyItemList.ForEach(p =>
                    {
                        if (p.Type == NetworkType.PressureAppurtenance || p.Type == NetworkType.Both)
                        {
                            propertyItemList.Add(p);
                        }
                    });
                    break;
                case PressureNetworkWorkSheet.PressureFitting:
                    AllGroupNameList.ForEach(g =>
                    {
                        if (g.ToString().Contains(SwitchClass.Fitting) || g.ToString().Contains(SwitchClass.LocationAndServices))
                        {
                            GroupNameList.Add(g);
                        }
                    });
                    AllPropertyItemList.ForEach(p =>
                    {
                        if (p.Type == NetworkType.PressureFitting || p.Type == NetworkType.Both)
                        {
                            propertyItemList.Add(p);
                        }
                    });
                    break;
                case PressureNetworkWorkSheet.PressurePipe:
                    AllGroupNameList.ForEach(g =>
                    {
                        if (g.ToString().Contains(SwitchClass.Pipe) || g.ToString().Contains(SwitchClass.LocationAndServices))
                        {
                            GroupNameList.Add(g);
                        }
                    });
                    AllPropertyItemList.ForEach(p =>
                    {
                        if (p.Type == NetworkType.PressurePipe || p.Type == NetworkType.Both)
                        {
                            propertyItemList.Add(p);
                        }
                    });
                    break;
                default:
                    // This assigns AllPropertyItemList itself rather than a copy, so the IsEnabled
                    // change below applies to that list's items directly.
                    propertyItemList = AllPropertyItemList;
                    break;
            }

            // The panel is repopulated only when at least one network is checked. Every filtered
            // item is enabled, and items without a group are left out.
            if (PressureNetworks.Where(n => n.IsChecked).Count() > 0)
            {
                propertyItemList.ForEach(p => p.IsEnabled = true);
                PropertyItemList.Clear();
                propertyItemList.Where(p => p.Group != null).ToList().ForEach(PropertyItemList.Add);

                if (propertyGroupExpanderState != null)
                {
                    // Expansion is restored by matching group name, and a group with no stored
                    // entry keeps its current IsExpanded value.
                    PropertyItemList.ToList().ForEach(p =>
                    {
                        PropertyGroupExpanderState state = propertyGroupExpanderState.FirstOrDefault(s => s.GroupName == p.Group.Name);
                        if (state != null)
                        {
                            p.Group.IsExpanded = state.IsExpanded;
                        }
                    });
                }
            }
            else if (PressureNetworks.Where(n => n.IsChecked).Count() == 0)
            {
                // All is used here only to visit every element. The lambda always returns true, so
                // the loop never stops early. PropertyItemList is not rebuilt in this branch and
                // keeps whatever items it held before.
                PropertyItemList.Where(p => p.IsChecked).ToList().All(p => { p.IsChecked = false; return true; });
                GroupNameList.Where(g => g.IsChecked).ToList().All(g => { g.IsChecked = false; return true; });
            }

            // The state is stored under the current tab after every filter pass, so switching back
            // to that tab can restore it.
            SavePropertyGroupExpanderState(SelectedTabIndex);
        }

        /// <summary>
        /// This function stores the expander state of the property groups for the given tab
        /// </summary>
        /// <param name="pressureNetworkWorkSheet"></param>
        private void SavePropertyGroupExpanderState(PressureNetworkWorkSheet pressureNetworkWorkSheet)
        {
            // Nothing is stored when the list has never been built.
            if (PropertyItemList == null)
            {
                return;
            }

            // Holds one entry per distinct group name, taken from the first item of that group.
            List<PropertyGroupExpanderState> propertyGroupExpanderState = new List<PropertyGroupExpanderState>();
            PropertyItemList.Where(p => p.Group != null).ToList().ForEach(p =>
            {
                if (!propertyGroupExpanderState.Any(s => s.GroupName == p.Group.Name))
                {
                    propertyGroupExpanderState.Add(new PropertyGroupExpanderState { GroupName = p.Group.Name, IsExpanded = p.Group.IsExpanded });
                }
            });

            // Each tab has its own UserSettings entry. For any other tab value nothing is stored
            // and the collected state is discarded.
            switch (pressureNetworkWorkSheet)
            {
                case PressureNetworkWorkSheet.All:
                    UserSettings.Default.AllTabPressureNetworkPropertyGroupExpanderState = propertyGroupExpanderState;
                    return;
                case PressureNetworkWorkSheet.PressureAppurtenance:
                    UserSettings.Default.AppurtenanceTabPropertyGroupExpanderState = propertyGroupExpanderState;
                    return;
                case PressureNetworkWorkSheet.PressureFitting:
                    UserSettings.Default.FittingTabPropertyGroupExpanderState = propertyGroupExpanderState;
                    return;
                case PressureNetworkWorkSheet.PressurePipe:
                    UserSettings.Default.PressurePipeTabPropertyGroupExpanderState = propertyGroupExpanderState;
                    return;
                default:
                    return;
            }
        }

        /// <summary>
        /// This function returns the stored expander state of the property groups for the selected tab
        /// </summary>
        /// <returns></returns>
        private List<PropertyGroupExpanderState> GetPropertyGroupExpanderState()
        {
            // Returns null for tab values that have no stored entry. If that null is passed to
            // FilterPropertyItemList, it falls back to a snapshot of the current groups.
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

        #endregion        
    }
}
