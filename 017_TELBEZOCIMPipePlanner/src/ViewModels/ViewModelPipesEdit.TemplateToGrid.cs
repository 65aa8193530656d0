/*
 * Keeps the pipe-network workbook (the SpreadsheetGear sheets, the `_dtMiddleGrid` table and the
 * property tree) in step when a property column is removed or a saved `PipePlannerTemplate` is
 * loaded. Removing a column deletes it from `WorkSheetAll` and makes its source property
 * selectable again. Unless the removal is restricted by the selected tab, it also drops the column
 * from `PropertiesAddedToWorkbook`, the data table and the per-tab column-order lists. Loading a
 * template replaces the parts with the template's rows in saved order. It then rebuilds the
 * property columns, installs the template's per-tab column orders and appends the columns sorted
 * by the current tab's order. `GetActiveSheet` resolves the worksheet that belongs to the selected
 * tab.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.C3D.Shared;
using TELBEZO.C3D.Shared.Messages;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.Accounts.Shared;
using TELBEZO.CIM.PipePlanner.Views;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.Command;
using TELBEZO.Wpf.Shared.ViewModels;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Controls;
using Newtonsoft.Json;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.CIM.PipePlanner.Classes;
using AppCommand = TELBEZO.CIM.PipePlanner.Classes.BaseCommand.AppCommand;
using EnableCommandCondition = TELBEZO.CIM.PipePlanner.Classes.BaseCommand.EnableCommandCondition;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Controls;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.CIM.PipePlanner.Messages;
using TELBEZO.CIM.PipePlanner.Extension;
using System.Data;
using System.Text.RegularExpressions;
using TELBEZO.Licensing.Client2;
using TELBEZO.Licensing.Client2.Classes;
using System.ComponentModel;
using Microsoft.Win32;
using TELBEZO.CIM.PipePlanner.HelpClasses;
using TELBEZO.Analytics.Shared;
using TELBEZO.Products.Data;
using TELBEZO.Util.LoggingTools;

namespace TELBEZO.CIM.PipePlanner.ViewModels
{
    partial class ViewModelPipesEdit : CivilMainViewModelBase
    {
        /// <summary>
        /// Removes one property column by display name. `bTemplateLoading` forces the full
        /// bookkeeping whatever tab is selected. `updateFromOptionForm` stops a catchment column
        /// from being made visible again or removed from `PartAttributes`.
        /// </summary>
        private void RemovePropertyItemFromWorkbookView(string selectedAttributeName, bool bTemplateLoading = false, bool updateFromOptionForm = false)
        {
            // A null name or an empty workbook property list leaves everything untouched.
            if (selectedAttributeName == null || PropertiesAddedToWorkbook == null || PropertiesAddedToWorkbook.Count <= 0)
                return;

            // The match ignores case and trims only the requested name, so " depth " still finds
            // "Depth".
            var atribute = PropertiesAddedToWorkbook
                .Where(x => x.DisplayName.ToLower() == selectedAttributeName.ToLower().Trim())
                .FirstOrDefault();

            if (atribute != null)
            {
                // The name is replaced with the stored casing, because the worksheet lookup, the
                // data-table column and the order lists below are all searched with this exact
                // string.
                selectedAttributeName = atribute.DisplayName;
                //Get original property from property list
                if (atribute.Group.ToString().Contains(AttributeGroup.Calculated_Fields.ReplaceUnderScoreToBlank()))
                {
                    // The source property goes back into the tree only when this is the last
                    // calculated field in the workbook; with two present, removing one keeps the
                    // depth field hidden.
                    if (PropertiesAddedToWorkbook.Where(x => x.Group.ToString().Contains(AttributeGroup.Calculated_Fields.ReplaceUnderScoreToBlank())).Count() == 1)//If there is only one property exists, then we have to set property visible true bcz no other part will not added.
                    {
                        var originalProperty = PartAttributes.Where(x => x.Name == Common.DepthCalculationFieldName).FirstOrDefault();
                        if (originalProperty != null)
                        {
                            var originalProp = PropertyItemListAll.FirstOrDefault(p => p.Id == originalProperty.Id);
                            if (originalProp != null)
                            {
                                originalProp.IsVisible = true;
                            }
                        }
                    }
                    // Calculated fields are matched in `PartAttributes` by the item's `Name`,
                    // which the template loader sets to the depth-calculation field name.
                    PartAttributes.Remove(PartAttributes.Where(x => x.Name == atribute.Name).FirstOrDefault());
                }
                else if (selectedAttributeName.Contains(AttributeGroup.Pipe_In.ReplaceUnderScoreToBlank()) || selectedAttributeName.Contains(AttributeGroup.Pipe_Out.ReplaceUnderScoreToBlank()))
                {
                    // The lookup is repeated with exact trimmed names and with the group
                    // restricted to Pipe In or Pipe Out, whichever the display name contains. This
                    // separates same-named columns of the two groups.
                    atribute = PropertiesAddedToWorkbook
                        .Where(x => x.DisplayName.Trim() == selectedAttributeName.Trim() && x.Group.ToString().Trim().Contains(selectedAttributeName.Contains(AttributeGroup.Pipe_In.ReplaceUnderScoreToBlank()) ? AttributeGroup.Pipe_In.ReplaceUnderScoreToBlank() : AttributeGroup.Pipe_Out.ReplaceUnderScoreToBlank()))
                        .FirstOrDefault();

                    if (atribute != null)
                    {
                        // The Pipe In/Out words are stripped from the item's own `Name` in place,
                        // so later code sees only the bare name.
                        atribute.Name = atribute.Name.RemovePipeOutWord().RemovePipeInWord().Trim();

                        //Get original property from property list
                        var originalProperty = PartAttributes.Where(x => x.Name == atribute.Name.RemoveDigits() && x.AttributeGroup == (atribute.Group.ToString().Contains(AttributeGroup.Pipe_In.ReplaceUnderScoreToBlank()) ? AttributeGroup.Pipe_In : AttributeGroup.Pipe_Out)).FirstOrDefault();

                        //If there is only one property exists, then we have to set property visible true bcz no other part will not added.
                        if (originalProperty != null && PropertiesAddedToWorkbook.Where(x => x.Group.ToString().Contains(originalProperty.AttributeGroup.ReplaceUnderScoreToBlank()) && x.Name.Contains(originalProperty.Name)).Count() == 1)
                        {
                            var originalProp = PropertyItemListAll.FirstOrDefault(p => p.Id == originalProperty.Id);

                            if (originalProp != null)
                            {
                                originalProp.IsVisible = true;
                            }
                        }
                        // The first `PartAttributes` entry whose name contains the stripped name
                        // is removed. This is a substring match, so it can also hit a longer name
                        // that contains this one.
                        PartAttributes.Remove(PartAttributes.Where(x => x.Name.Contains(atribute.Name)).FirstOrDefault());
                    }
                }
                else if (selectedAttributeName.Contains(AttributeGroup.Catchment.ReplaceUnderScoreToBlank()))
                {
                    // Same exact-name lookup as the pipe branch, restricted to the Catchment
                    // group.
                    atribute = PropertiesAddedToWorkbook
                        .Where(x => x.DisplayName.Trim() == selectedAttributeName.Trim() && x.Group.ToString().Trim().Contains(AttributeGroup.Catchment.ReplaceUnderScoreToBlank()))
                        .FirstOrDefault();

                    if (atribute != null)
                    {
                        atribute.Name = atribute.Name.RemoveCatchmentWord().Trim();

                        //Get original property from property list
                        var colInfo = atribute.Name.GetMeaningFulColumnInfo();
                        // The source catchment property is found from the first element of the
                        // parsed column info, with digits removed, within the Catchment group.
                        var originalProperty = PartAttributes.Where(x => x.Name == colInfo.Item1.RemoveDigits() && x.AttributeGroup == AttributeGroup.Catchment).FirstOrDefault();

                        //If there is only one property exists, then we have to set property visible true bcz no other part will not added.
                        if (originalProperty != null && PropertiesAddedToWorkbook.Where(x => x.Group.ToString().Contains(originalProperty.AttributeGroup.ReplaceUnderScoreToBlank()) && x.Name.Contains(originalProperty.Name)).Count() == 1 && !updateFromOptionForm)
                        {
                            // Runs only for the last catchment column of that property, and never
                            // during an option-form update.
                            var originalProp = PropertyItemListAll.FirstOrDefault(p => p.Id == originalProperty.Id);

                            if (originalProp != null)
                            {
                                originalProp.IsVisible = true;
                            }
                        }
                        // Catchment columns leave `PartAttributes` only under the
                        // separate-property setting and never during an option-form update.
                        if (!updateFromOptionForm && UserSettings.Default.CatchmentPropSettings == CatchmentPropSettings.SeperateProp)
                        {
                            PartAttributes.Remove(PartAttributes.Where(x => x.Name.Contains(atribute.Name)).FirstOrDefault());
                        }
                    }
                }
                else
                {
                    //Get original property from property list
                    var originalProp = PropertyItemListAll.FirstOrDefault(p => p.Id == atribute.Id);
                    // For ordinary properties the workbook item shares its `Id` with the tree
                    // item, so the tree item is matched directly by `Id`.
                    if (originalProp != null)
                    {
                        originalProp.IsVisible = true;
                    }
                }

                //Find Column Number
                var column = GetAttributeColumn(WorkSheetAll, selectedAttributeName);
                // The column is deleted from `WorkSheetAll` whatever tab is selected. When no
                // column matches that name, nothing is deleted.
                column?.EntireColumn.Delete();

                // The rest runs when loading a template, on the All tab, or when the item's
                // network type fits the selected tab (Both or Structure on Structure, Both or Pipe
                // on Pipe). Otherwise the item stays listed.
                if (bTemplateLoading || SelectedTabIndex == WorkbookSheet.All ||
                    (SelectedTabIndex == WorkbookSheet.Structure && atribute.Type is NetworkType.Both or NetworkType.Structure) ||
                                (SelectedTabIndex == WorkbookSheet.Pipe) && atribute.Type is NetworkType.Both or NetworkType.Pipe)
                {
                    // These three removals keep the workbook list, the data table and the order
                    // lists consistent. Skipping one would leave a column name that later ordering
                    // or appending would still use.
                    PropertiesAddedToWorkbook.Remove(atribute);

                    if (_dtMiddleGrid.Columns.Contains(selectedAttributeName))
                        _dtMiddleGrid.Columns.Remove(selectedAttributeName);

                    RemoveFromPropertyOrderList(selectedAttributeName);
                }
            }
        }

        /// <summary>
        /// Removes the name, ignoring case, from each tab's column-order list that exists. Tabs
        /// without an entry are skipped.
        /// </summary>
        private void RemoveFromPropertyOrderList(string selectedAttributeName)
        {
            if (this.PropertyColumnsOrderInSheets.ContainsKey(WorkbookSheet.All))
            {
                this.PropertyColumnsOrderInSheets[WorkbookSheet.All].RemoveAll(colName => colName.ToLower() == selectedAttributeName.ToLower());
            }

            if (this.PropertyColumnsOrderInSheets.ContainsKey(WorkbookSheet.Structure))
            {
                this.PropertyColumnsOrderInSheets[WorkbookSheet.Structure].RemoveAll(colName => colName.ToLower() == selectedAttributeName.ToLower());
            }

            if (this.PropertyColumnsOrderInSheets.ContainsKey(WorkbookSheet.Pipe))
            {
                this.PropertyColumnsOrderInSheets[WorkbookSheet.Pipe].RemoveAll(colName => colName.ToLower() == selectedAttributeName.ToLower());
            }
        }

        /// <summary>
        /// Returns the worksheet named after the selected tab ("All", "Structure" or "Pipe"), not
        /// whichever sheet is currently active. The result is null when the view or its active
        /// sheet is missing.
        /// </summary>
        public IWorksheet GetActiveSheet()
        {
            if (WbViewParts != null && WbViewParts.ActiveSheet != null)
            {
                try
                {
                    // Prevent changes to sheet
                    WbViewParts.GetLock();
                    // Any tab value other than Structure or Pipe falls back to the "All" sheet.
                    var sheetName = "All";
                    if (this.SelectedTabIndex == WorkbookSheet.Structure)
                    {
                        sheetName = "Structure";
                    }
                    else if (this.SelectedTabIndex == WorkbookSheet.Pipe)
                    {
                        sheetName = "Pipe";
                    }
                    // The return happens inside `try`, so the `finally` releases the workbook-view
                    // lock after the sheet is fetched.
                    return WbViewParts.ActiveWorkbook.Worksheets[sheetName];
                }
                finally
                {
                    // Re-enable changes to sheet
                    WbViewParts.ReleaseLock();
                }
            }
            return null;
        }

        /// <summary>
        /// Replaces the parts in the grid with those referenced by the template rows, in the order
        /// stored in the template. A null or empty list changes nothing.
        /// </summary>
        private void LoadTemplateRowsToMiddleGrid(List<PipeNetworkRow> templateRows)
        {
            if (templateRows == null || templateRows.Count == 0)
                return;

            // Removes Pipes from Workbook if they were there
            if (WbViewParts.HasAnyRows())
                RemovePartsFromMiddleGrid(false);

            // Overwriting the Parts/Pipe List with a new one from the Template
            _dtMiddleGrid.Rows.Clear();
            // `AcceptChanges` after clearing commits the deletions, so the table holds no pending
            // deleted rows before the parts are re-added.
            _dtMiddleGrid.AcceptChanges();
            PipeNetworkPartsAddedToWorkbook.Clear();

            // Only existing network parts whose `NetworkPartId` appears among any template row's
            // ids are kept.
            var filteredPartList = PipeNetworkParts
                .Where(p => templateRows.Any(pipeNetWorkItem => pipeNetWorkItem.Rows.Any(r => p.NetworkPartId == r.id))).ToList();

            // Rows of the custom network have no matching drawing part. Each one is rebuilt as a
            // custom part with type Both, so it appears on both the Pipe and Structure tabs.
            var customPipeNetworkRow = templateRows.FirstOrDefault(r => r.NetworkId == CustomPartPipeNetworkId);

            if (customPipeNetworkRow != null)
                foreach (var row in customPipeNetworkRow.Rows)
                    filteredPartList.Add(new PipeNetworkPart
                    {
                        NetworkPartId = row.id,
                        NetworkInformation = new NetworkInfo
                        {
                            NetworkId = CustomPartPipeNetworkId
                        },
                        IsCustomPart = true,
                        Type = NetworkType.Both
                    });

            var itemsSequence = new List<WorkSheetRow>();

            templateRows.ForEach(tr => itemsSequence.AddRange(tr.Rows));

            // The rows of all networks are flattened and sorted by their saved index into one id
            // sequence.
            var rows = itemsSequence.OrderBy(r => r.index).Select(s => s.id).ToList();

            // Parts are ordered by their position in that sequence. For example, rows {index 2, id
            // B} and {index 1, id A} give [A, B], so A is added first. An id absent from the
            // sequence gets -1 and sorts to the front.
            filteredPartList = filteredPartList.OrderBy(p => rows.IndexOf(p.NetworkPartId)).ToList();

            // Parts are added to the sheets first; the elements grid data is refreshed afterwards.
            AddPartsToSheets(filteredPartList, true);

            UpdatePipeNetworkElementsGridData();
        }

        /// <summary>
        /// Rebuilds the workbook's property columns from a template's column ids, applies its
        /// per-tab column orders and refreshes the property tree. A template without columns
        /// changes nothing.
        /// </summary>
        private void LoadTemplatePropertyToMiddileGrid(PipePlannerTemplate pipePlannerTemplate)
        {
            #region Starting Columns Collections

            if (pipePlannerTemplate.Columns == null || pipePlannerTemplate.Columns.Count == 0)
                return;

            #region Loading Default Columns from Preset

            var tempPropertyList = new List<PropertyItem>();

            // Column ids with no matching `PartAttributes` entry are skipped silently.
            for (var i = 0; i < pipePlannerTemplate.Columns.Count; i++)
            {
                // Finds the Property Item with this name
                var atr = PartAttributes.FirstOrDefault(a => pipePlannerTemplate.Columns[i] == a.Id);

                if (atr != null)
                {
                    // A calculated field is given the depth-calculation name, the bare "Calculated
                    // Fields" group and type Pipe. Any other property gets a group of "<group> -
                    // <network type>", for example "Catchment - Pipe", where the group name has
                    // its underscores replaced by blanks.
                    tempPropertyList.Add(new PropertyItem
                    {
                        Id = atr.Id,
                        Name = atr.AttributeGroup == AttributeGroup.Calculated_Fields ? Common.DepthCalculationFieldName : atr.Name,
                        DisplayName = atr.AttributeGroup == AttributeGroup.Calculated_Fields ? Common.DepthCalculationFieldName : atr.DisplayName,
                        Group = new ExpandableGroupName
                        {
                            Name = atr.AttributeGroup == AttributeGroup.Calculated_Fields ? AttributeGroup.Calculated_Fields.ReplaceUnderScoreToBlank() : atr.AttributeGroup.ReplaceUnderScoreToBlank().Trim() + " - " + atr.NetworkType.ToString()
                        },
                        Type = atr.AttributeGroup == AttributeGroup.Calculated_Fields ? NetworkType.Pipe : atr.NetworkType,
                        DataType = atr.DataType,
                        IsReadOnly = atr.IsReadOnly
                    });
                }
            }

            PropertyItemListAll.Where(p => pipePlannerTemplate.Columns.Any(colId => p.Id == colId)).ToList();

            #endregion

            #region Loading Calculated Fields from Preset

            // The three helpers take the list by `ref` and add the calculated, Pipe In/Out and
            // catchment items; their order is kept as written.
            AddItemToTempPropertyListCalculatedFiled(ref tempPropertyList);

            #endregion

            #region Loading Pipe In/Out from Preset

            AddItemToTempPropertyListPipeInOut(ref tempPropertyList);

            #endregion

            #region Loading Catchment from Preset

            AddItemToTempPropertyListCatchment(ref tempPropertyList);

            #endregion

            #endregion

            // The collected items are handed on in one call once every group has contributed.
            AddItemToTempPropertyList(tempPropertyList);

            // Cell values saved with the template are applied after the columns exist.
            LoadTemplateCustomCellValues(pipePlannerTemplate.CustomCellValues);

            #region Making Lists in SAP/Execl order sheet column order

            // Each tab's order list is either replaced or added; checking first avoids `Add`
            // throwing on an existing key. The template's lists are stored by reference, so later
            // removals by `RemoveFromPropertyOrderList` change the template's lists as well.
            if (this.PropertyColumnsOrderInSheets.ContainsKey(WorkbookSheet.All))
            {
                this.PropertyColumnsOrderInSheets[WorkbookSheet.All] = pipePlannerTemplate.ColumnsOrderInAllTab;
            }
            else
            {
                this.PropertyColumnsOrderInSheets.Add(WorkbookSheet.All, pipePlannerTemplate.ColumnsOrderInAllTab);
            }

            if (this.PropertyColumnsOrderInSheets.ContainsKey(WorkbookSheet.Pipe))
            {
                this.PropertyColumnsOrderInSheets[WorkbookSheet.Pipe] = pipePlannerTemplate.ColumnsOrderInPipeTab;
            }
            else
            {
                this.PropertyColumnsOrderInSheets.Add(WorkbookSheet.Pipe, pipePlannerTemplate.ColumnsOrderInPipeTab);
            }

            if (this.PropertyColumnsOrderInSheets.ContainsKey(WorkbookSheet.Structure))
            {
                this.PropertyColumnsOrderInSheets[WorkbookSheet.Structure] = pipePlannerTemplate.ColumnsOrderInStructureTab;
            }
            else
            {
                this.PropertyColumnsOrderInSheets.Add(WorkbookSheet.Structure, pipePlannerTemplate.ColumnsOrderInStructureTab);
            }

            // Only the selected tab's order decides how the columns are appended here. Any tab
            // other than Structure or Pipe uses the All order.
            var columnOrder = SelectedTabIndex == WorkbookSheet.Structure ? pipePlannerTemplate.ColumnsOrderInStructureTab : SelectedTabIndex == WorkbookSheet.Pipe ? pipePlannerTemplate.ColumnsOrderInPipeTab : pipePlannerTemplate.ColumnsOrderInAllTab;

            //Here we are appending PropertiesAddedToWorkbook in execl sap template order
            var sortedColumn = PropertiesAddedToWorkbook.OrderBy(p => columnOrder.IndexOf(p.DisplayName.ToUpper())).ToList();

            // Names are compared in upper case, so the order lists are expected to hold upper-case
            // names. Names absent from the list get -1 and come first, keeping their relative
            // order because `OrderBy` is stable.
            AppendPropertyItemToSheet(sortedColumn, WorkSheetAll);

            #endregion

            #region Resetting Expander

            // The tree's group open/closed states are restored from the user settings for the
            // current tab.
            var groupsExpanderState = GetCurrentTabPropertyGroupExpanderState();
            //Update PropertyItemTreetView Group Expander state
            UpdatePropertyGridData(groupsExpanderState);

            #endregion
        }

        /// <summary>
        /// Returns the saved expander states for the All, Structure or Pipe tab.
        /// </summary>
        private List<PropertyGroupExpanderState> GetCurrentTabPropertyGroupExpanderState()
        {
            switch (SelectedTabIndex)
            {
                case WorkbookSheet.All:
                    {
                        return UserSettings.Default.AllTabPropertyGroupExpanderState;
                    }
                case WorkbookSheet.Structure:
                    {
                        return UserSettings.Default.StructureTabPropertyGroupExpanderState;
                    }
                case WorkbookSheet.Pipe:
                    {
                        return UserSettings.Default.PipeTabPropertyGroupExpanderState;
                    }
                // Any other tab value yields null, which is passed straight on to
                // `UpdatePropertyGridData`.
                default:
                    return null;
            }
        }
    }
}
