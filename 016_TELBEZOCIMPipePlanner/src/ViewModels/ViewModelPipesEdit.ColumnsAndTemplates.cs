/*
 * Manages the spreadsheet columns and template loading of the pipe edit view model.
 * RemovePropertyColumn deletes an attribute's column from the current worksheet and shows the
 * attribute again in the available list. When the attribute belongs to the selected tab, it also
 * drops the attribute from the attribute list, from the backing data table and from the per-tab
 * column-order lists kept in GetParameterToBePassedToDataTable. ApplyCommand unbinds and clears
 * the table, gathers the civil parts that no template row matches plus the user-entered rows,
 * orders them by the template's column indexes, rebuilds the table and then applies mappings.
 * PopulateDataWithCustomType turns a template's column ids into property items, rebuilds groups,
 * stores each tab's column order, reorders the current sheet and restores that tab's expander
 * state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Autodesk;
using TELBEZO.CIM.PipePlanner;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.CIM.PipePlanner.Extension;
using TELBEZO.Wpf.Shared.ViewModels;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.Util;
using Type = System.Type;
using TELBEZO.CIM.PipePlanner.ViewModels.Commands;
using System.Windows;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.CIM.PipePlanner.Components;
using TELBEZO.CIM.PipePlanner.Classes.DataSerializationHelpers;

namespace TELBEZO.CIM.PipePlanner.ViewModels
{
    internal partial class ViewModelPipesEdit : CivilMainViewModelBase
    {
        #region ViewModel that wraps excel support

        /// <summary>
        /// Nothing happens for a null name, an empty attribute list, or a name that no attribute
        /// has as DisplayName. The first attribute matching by DisplayName decides the branch:
        /// calculated fields, pipe-in or pipe-out connection columns, catchment columns, or any
        /// other attribute.
        /// </summary>
        private void RemovePropertyColumn(string selectedAttributeName, bool isColumninvisible = false, bool isExpanding=false)
        {
            if (selectedAttributeName != null)
            {
                if (GetAttributes() != null && GetAttributes().Count > 0)
                {
                    var item = GetAttributes().Where(x => x.DisplayName == selectedAttributeName).FirstOrDefault();
                    if (item != null)
                    {
                        selectedAttributeName = item.DisplayName;
                        // The connection and catchment branches reassign item through a lookup by
                        // Name that can return null, so the first match is kept for the fallback
                        // after the sheet column is deleted.
                        var originalItem = item;
                        if (item.Group.ToString().Contains(AttributeGroup.Calculated_Fields.GetDescription()))
                        {
                            // Only when exactly one listed attribute still carries the
                            // evaluation-mode display name is the matching part attribute made
                            // visible again in the available list.
                            if (GetAttributes().Where(x => (Equals(x.DisplayName,MasterViewModel.GetAppViewModel().EvaluationModeTextBOX))).Count() == 1)
                            {
                                var selectedpartAttribute = GetAllPartAttributes().Where(x => x.DisplayName == MasterViewModel.GetAppViewModel().EvaluationModeTextBOX).FirstOrDefault();

                                if (selectedpartAttribute != null)
                                {
                                    var toBeVisibleItem = GetAvailableAttributes().FirstOrDefault(v => v.Name == selectedpartAttribute.Name);
                                    if (toBeVisibleItem != null)
                                    {
                                        toBeVisibleItem.IsVisible = true;
                                    }
                                }
                            }
                            // Removes the first part attribute with the same Name from the full
                            // list, so the calculated field is no longer offered as a part
                            // attribute.
                            GetAllPartAttributes().Remove(GetAllPartAttributes().Where(v => v.Name == item.Name).FirstOrDefault());

                        }
                        else
                        if (selectedAttributeName.Contains(AttributeGroup.Pipe_In.GetDescription()) || selectedAttributeName.Contains(AttributeGroup.Pipe_Out.GetDescription()))
                        {
                            // Connection columns are found by a Name equal to the selected display
                            // name; if none matches, this branch changes nothing and item falls
                            // back to the original match.
                            item = GetAttributes().Where(x => x.Name == selectedAttributeName).FirstOrDefault();
                            if (item != null)
                            {
                                //Because of type name is same in Name parameter when we update the pipe type name we should update pipe type name on Name paramter as well
                                item.Name = item.Name.RemovePipeConnectionName().RemoveGroupName().Trim();
                                var pAttribute = GetAllPartAttributes().Where(v => v.Name == item.Name).FirstOrDefault();
                                // The count includes item itself after its Name is stripped, so
                                // the part attribute is made visible again only when this is its
                                // last remaining column.
                                if(GetAttributes().Where(x => x.Name == pAttribute.Name).Count() == 1)
                                {
                                    var toBeVisibleItem = GetAvailableAttributes().FirstOrDefault(v => v.Name == pAttribute.Name);
                                    if (toBeVisibleItem != null)
                                    {
                                        toBeVisibleItem.IsVisible = true;
                                    }
                                }
                                GetAllPartAttributes().Remove(GetAllPartAttributes().Where(v => v.Name == item.Name).FirstOrDefault());
                            }
                        }
                        else
                        if (selectedAttributeName.Contains(AttributeGroup.Catchment.GetDescription()))
                        {
                            item = GetAttributes().Where(x => x.Name == selectedAttributeName).FirstOrDefault();
                            if (item != null)
                            {
                                item.Name = item.Name.RemoveCatchmentName().Trim();
                                // The tuple's Item3 is matched against part attribute names and
                                // Item2 against attribute data types.
                                var colInfo = item.Name.AttributeTypeDetails();
                                var pAttribute = GetAllPartAttributes().Where(v =>v.Name == colInfo.Item3 ).FirstOrDefault();
                                // While columns are being expanded, the attribute stays hidden;
                                // otherwise it is made visible only when a single attribute still
                                // has this data type.
                                if (GetAttributes().Where(x => x.DataType == colInfo.Item2).Count() == 1 && !isExpanding)
                                {
                                    var toBeVisibleItem = GetAvailableAttributes().FirstOrDefault(v => v.Name == pAttribute.Name);
                                    if (toBeVisibleItem != null)
                                    {
                                        toBeVisibleItem.IsVisible = true;
                                    }
                                }
                                
                                // The catchment part attribute leaves the full list only outside
                                // expansion and only when catchment properties are kept as
                                // separate properties.
                                if (!isExpanding && UserSettings.Default.CatchmentPropSettings == CatchmentPropSettings.SeperateProp)
                                    GetAllPartAttributes().Remove(GetAllPartAttributes().Where(v => v.Name == item.Name).FirstOrDefault());
                            }
                        }
                        else
                        {
                            // Ordinary attributes are only made visible again; they stay in the
                            // full part-attribute list.
                            var toBeVisibleItem = GetAvailableAttributes().FirstOrDefault(v => v.Name == item.Name);
                            if (toBeVisibleItem != null)
                            {
                                toBeVisibleItem.IsVisible = true;
                            }
                        }
                        // The sheet column is deleted in every branch whatever the tab; when no
                        // range is found, the null-conditional skips the delete.
                        GetColumnRange(GetCurrentWorksheet(), selectedAttributeName)?.EntireColumn.Delete();
                        item = item ?? originalItem;
                        // Removal from the attribute list and data table happens when forced, on
                        // the All tab, or when the attribute's network type fits the tab, where
                        // Both fits either. Example: a Pipe-type column removed on the Structure
                        // tab loses only its sheet column.
                        if (isColumninvisible || SelectedTabIndex == WorkbookSheet.All || 
                            (SelectedTabIndex == WorkbookSheet.Structure && (Equals(item.Type, NetworkType.Both) || Equals(item.Type, NetworkType.Structure))
                            ) || (SelectedTabIndex == WorkbookSheet.Pipe && (Equals(item.Type, NetworkType.Both) || Equals(item.Type, NetworkType.Pipe)))
                            )
                        {
                            GetAttributes().Remove(item);
                            //Remove the property column from data table
                            if (OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH.Columns.Contains(selectedAttributeName))
                            {
                                OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH.Columns.Remove(selectedAttributeName);
                            }
                            // Runs after the data table column is gone, so that no tab's order
                            // list still names the removed column.
                            UpdateDataMappingIdAndDisplayName(selectedAttributeName); 
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Removes every occurrence of the name from the All, Structure and Pipe order lists; a tab
        /// with no entry in the dictionary is skipped.
        /// </summary>
        private void UpdateDataMappingIdAndDisplayName(string selectedAttributeName)
        {
            if (GetParameterToBePassedToDataTable().ContainsKey(WorkbookSheet.All))
            {
                GetParameterToBePassedToDataTable()[WorkbookSheet.All].RemoveAll(val => val == selectedAttributeName);
            }
            if (GetParameterToBePassedToDataTable().ContainsKey(WorkbookSheet.Structure))
            {
                GetParameterToBePassedToDataTable()[WorkbookSheet.Structure].RemoveAll(val => val == selectedAttributeName);
            }
            if (GetParameterToBePassedToDataTable().ContainsKey(WorkbookSheet.Pipe))
            {
                GetParameterToBePassedToDataTable()[WorkbookSheet.Pipe].RemoveAll(val => val == selectedAttributeName);
            }
        }

        /// <summary>
        /// Returns the worksheet named for the selected tab, using the All tab for any index other
        /// than Structure or Pipe, or null when there is no workbook view or active sheet.
        /// </summary>
        public SpreadsheetGear.IWorksheet GetSelectedSheet()
        {
            if (GetWorkbookView() != null && GetWorkbookView().ActiveSheet != null)
            {
                try
                {
                    // The view lock is held while the worksheets are read, and the finally block
                    // releases it even if the indexer throws.
                    GetWorkbookView().GetLock();
                    var sheetName = Constant.AllTab;
                    if (SelectedTabIndex == WorkbookSheet.Structure)
                    {
                        sheetName = Constant.StructureTab;
                    }
                    else if (SelectedTabIndex == WorkbookSheet.Pipe)
                    {
                        sheetName = Constant.PipeTab;
                    }
                    return GetWorkbookView().ActiveWorkbook.Worksheets[sheetName];
                }
                finally
                {
                    GetWorkbookView().ReleaseLock();
                }
            }

            return null;
        }
        #endregion

        /// <summary>
        /// A null or empty template list leaves the existing table, bindings and rows untouched.
        /// </summary>
        private void ApplyCommand(List<PipeNetworkRow> templateRows)
        {
            if (templateRows == null || templateRows.Count == 0)
                return;

            // Removed the binding of table
            if (GetWorkbookView().IsTableBinded())
                BindTable(isBinded: false);

            // AcceptChanges after clearing keeps the removed rows from lingering as pending
            // deletions; the network row list is emptied alongside the table.
            OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH.Rows.Clear();
            OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH.AcceptChanges();
            GetNetworkRows().Clear();

            #region Creating new data table with columns from template settings
            // A part is kept only when no template row refers to it: custom parts by the row's Id,
            // structures and pipes by their network id in the row's Structures or Pipes list,
            // compared as strings.
            var otherPartsInTemplate = (from p in GetCivilPartsInfo()
                                        where templateRows.Where(x =>
                                                                (x.Id == p.NetworkInformation.NetworkId.ToString() && p.IsCustomPart) ||
                                                                (x.Structures.Any(v => v.Id == p.NetworkInformation.NetworkId.ToString() && p.IsStructure) && !p.IsCustomPart) ||
                                                                (x.Pipes.Any(v => v.Id == p.NetworkInformation.NetworkId.ToString() && !p.IsStructure) && !p.IsCustomPart)
                                       ).Count() <= 0
                                        select p).ToList();
            //"99999" is netowrk id for user entered parts
            var parentPipe = templateRows.FirstOrDefault(x => x.Id == "99999");

            if (parentPipe != null)
            {
                foreach (var item in parentPipe.Rows)
                {
                    // Each user-entered row becomes a custom part with network id 99999 and type
                    // Both, so it gets a row in the rebuilt table.
                    otherPartsInTemplate.Add(new PipeNetworkPart
                    {
                        NetworkPartId = item.id,
                        NetworkInformation = new NetworkInfo { NetworkId = 99999 },
                        IsCustomPart = true,
                        Type = NetworkType.Both
                    });
                }
            }

            // Collects the worksheet rows that carry a column index: every row of the user-entered
            // entry, plus rows whose id appears in their own entry's structures or pipes.
            var customRows = new List<WorkSheetRow>();
            templateRows.ForEach(x =>
            {
                x.Rows.ForEach(y =>
                {
                    if (x.Id == "99999")
                    {
                        customRows.Add(y);
                        // This return ends only the lambda for the current row; the loop continues
                        // with the next row.
                        return;
                    }


                    bool isStructureContains = x.Structures.Where(z => z.Id == y.id).Any();
                    bool isPipeContains = x.Pipes.Where(z => z.Id == y.id).Any();
                    if (isStructureContains || isPipeContains)
                    {
                        customRows.Add(y);
                    }
                });
            });

            // Row ids in ascending column index. Example: rows B at index 2 and A at index 1 give
            // [A, B].
            var rows = customRows.OrderBy(x => x.columnIndex).Select(s => s.id).ToList();

            // Parts are sorted by where their id sits in that list; an id not in the list gets
            // IndexOf -1 and sorts ahead of all listed parts.
            otherPartsInTemplate = otherPartsInTemplate.OrderBy(x => rows.IndexOf(x.NetworkPartId)).ToList();
            // The table is rebuilt and bound before ApplyMappings runs, so the mappings work on
            // the new columns and rows.
            BuildDataTable(otherPartsInTemplate, binded: true);
            #endregion
            ApplyMappings();
        }

        /// <summary>
        /// A template with no columns leaves properties, groups and column orders unchanged.
        /// </summary>
        private void PopulateDataWithCustomType(PipePlannerTemplate pipePlannerTemplate)
        {
            if (pipePlannerTemplate.Columns == null || pipePlannerTemplate.Columns.Count == 0)
                return;

            var propertyList = new List<PropertyItem>();

            int i = 0;
            while (i < pipePlannerTemplate.Columns.Count)
            {
                // Template column ids with no matching part attribute are skipped.
                var col = GetAllPartAttributes().FirstOrDefault(v => v.Id == pipePlannerTemplate.Columns[i].id);
                if (col != null)
                {
                    // Calculated fields share one name, group and Pipe type; other attributes get
                    // a group named from the trimmed group description and network type, for
                    // example "X-Structure" for a Structure attribute whose group description is
                    // "X ".
                    propertyList.Add(new PropertyItem
                    {
                        Id = col.Id,
                        Name = col.AttributeGroup == AttributeGroup.Calculated_Fields ? Common.CalFieldName : col.Name,
                        DisplayName = col.AttributeGroup == AttributeGroup.Calculated_Fields ? Common.CalFieldName : col.DisplayName,
                        Group = new ExpandableGroupName
                        {
                            Name = col.AttributeGroup == AttributeGroup.Calculated_Fields ? AttributeGroup.Calculated_Fields.GetDescription() : col.AttributeGroup.GetDescription().Trim() + "-" + col.NetworkType.ToString()
                        },
                        Type = col.AttributeGroup == AttributeGroup.Calculated_Fields ? NetworkType.Pipe : col.NetworkType,
                        DataType = col.DataType,
                        IsReadOnly = col.IsReadOnly
                    });
                }
                i++;
            }

            GetAvailableAttributes().Where(x => pipePlannerTemplate.Columns.Any(v => v.id == x.Id)).ToList();

            // These three passes run in this order on the same list before the groups are built
            // from it.
            RestoreProperties(ref propertyList);
            DeleteColumns(ref propertyList);
            AddStructureNetworkTypeInName(ref propertyList);

            #region Initializing group information
            BuildGroupInformation(propertyList);
            #endregion

            // Column order is first updated from the template's custom cell values, before the
            // per-tab order lists are stored.
            UpdateTableColumnOrder(pipePlannerTemplate.CustomCellValues);

            // Each tab's order list is replaced by the template's list, or added when the tab has
            // no entry yet.
            if (GetParameterToBePassedToDataTable().ContainsKey(WorkbookSheet.All))
            {
                GetParameterToBePassedToDataTable()[WorkbookSheet.All] = pipePlannerTemplate.ColumnsOrderInAllTab;
            }
            else
            {
                GetParameterToBePassedToDataTable().Add(WorkbookSheet.All, pipePlannerTemplate.ColumnsOrderInAllTab);
            }
            if (GetParameterToBePassedToDataTable().ContainsKey(WorkbookSheet.Pipe))
            {
                GetParameterToBePassedToDataTable()[WorkbookSheet.Pipe] = pipePlannerTemplate.ColumnsOrderInPipeTab;
            }
            else
            {
                GetParameterToBePassedToDataTable().Add(WorkbookSheet.Pipe, pipePlannerTemplate.ColumnsOrderInPipeTab);
            }
            if (GetParameterToBePassedToDataTable().ContainsKey(WorkbookSheet.Structure))
            {
                GetParameterToBePassedToDataTable()[WorkbookSheet.Structure] = pipePlannerTemplate.ColumnsOrderInStructureTab;
            }
            else
            {
                GetParameterToBePassedToDataTable().Add(WorkbookSheet.Structure, pipePlannerTemplate.ColumnsOrderInStructureTab);
            }

            // Picks the order list for the selected tab; any index other than Structure or Pipe
            // uses the All tab's list.
            var columns = (
                           SelectedTabIndex == WorkbookSheet.Structure ? pipePlannerTemplate.ColumnsOrderInStructureTab :
                           SelectedTabIndex == WorkbookSheet.Pipe ? pipePlannerTemplate.ColumnsOrderInPipeTab :
                           pipePlannerTemplate.ColumnsOrderInAllTab
                        );

            // Attributes whose display name is not in the list get IndexOf -1 and come first,
            // ahead of the ordered ones.
            var orderedColumns = (from l in GetAttributes().OrderBy(x => columns.IndexOf(x.DisplayName)) select l).ToList();
            ReorderSheetColumns(orderedColumns, GetCurrentWorksheet());

            // Must follow the reorder, since it restores the group expander state saved for the
            // selected tab.
            var expanderState = GetExpanderState();
            UpdateExpanderState(expanderState);
        }

        /// <summary>
        /// Returns the saved expander states from user settings for the selected tab, or null for
        /// any other tab index.
        /// </summary>
        private List<PropertyGroupExpanderState> GetExpanderState()
        {
            switch (SelectedTabIndex)
            {
                case WorkbookSheet.All:
                    return UserSettings.Default.AllTabPropertyGroupExpanderState;
                case WorkbookSheet.Structure:
                    return UserSettings.Default.StructureTabPropertyGroupExpanderState;
                case WorkbookSheet.Pipe:
                    return UserSettings.Default.PipeTabPropertyGroupExpanderState;
                default:
                    return null;
            }
        }
    }
}
