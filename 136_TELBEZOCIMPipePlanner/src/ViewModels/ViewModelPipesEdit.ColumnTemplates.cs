/*
 * Manages the columns and rows of the pipe-network worksheet: removing one attribute column,
 * finding the sheet for the selected tab, and rebuilding rows and columns from saved templates.
 * RemoveAttribute marks the matching AvailableProperties entry visible again and deletes the sheet
 * column. It drops the attribute from Properties, _partsTable and _ColumnsOrders only when the
 * selected tab matches the attribute's network type, or when the caller bypasses confirmation.
 * CreateDataTable closes any open workbook and refills rows through UpdateRows in template
 * sequence. CreateTemplate builds PropertyItems from PartAttributes, stores the three per-tab
 * column orders in _ColumnsOrders and reorders the active sheet.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.CompressionTools;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Wpf.Shared;
using Newtonsoft.Json;
using SpreadsheetGear;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;

namespace TELBEZO.CIM.PipePlanner.ViewModels
{
    internal partial class ViewModelPipesEdit: TELBEZO.C3D.Shared.ViewModels.CivilMainViewModelBase
    {
        #region Public methods

        /// <summary>
        /// Does nothing when the name is null or Properties is empty. Otherwise the property is
        /// found by DisplayName and one of four branches runs: calculated fields, Pipe In/Pipe Out,
        /// Catchment, or any other attribute.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveAttribute(string selectedAttributeName, bool bypassRemoveConfirmationDialog = false, bool isRowIdAttribute = false)
        {
            if (selectedAttributeName != null && Properties != null && Properties.Count > 0)
            {
                var result = Properties.Where(p => p.DisplayName == selectedAttributeName).FirstOrDefault();
                if (result != null)
                {
                    selectedAttributeName = result.DisplayName;
                    // Kept because the Pipe and Catchment branches replace result with a lookup by
                    // Name, which can return null.
                    var originalResult = result;

					if (result.Group.ToString().Contains(Classes.Extensions.ReplaceUnderScoreToBlank(AttributeGroup.Calculated_Fields)))
                    {
                        // Exactly one property carries the calculated-field name, so removing it
                        // leaves none, and the calculated-field entry in AvailableProperties is
                        // shown again.
                        if (Properties.Where(x => x.Name == TELBEZOString.POSTFIX_CALCULATED_FIELD).Count() == 1)
                        {
                            var partAttribute = PartAttributes.Where(x => x.Name.Contains(TELBEZOString.POSTFIX_CALCULATED_FIELD)).FirstOrDefault();
                            if (partAttribute != null)
                            {
                                var prop = AvailableProperties.Where(p => p.Name == partAttribute.Name).FirstOrDefault();
                                if (prop != null) prop.IsVisible = true;
                            }
                        }

                        // Matches on Id. The FirstOrDefault may be null when no part attribute has
                        // this Id.
                        PartAttributes.Remove(PartAttributes.Where(p => p.Id == result.Id).FirstOrDefault());
                    }
                    else if (selectedAttributeName.Contains(Classes.Extensions.ReplaceUnderScoreToBlank(AttributeGroup.Pipe_In)) ||
						selectedAttributeName.Contains(Classes.Extensions.ReplaceUnderScoreToBlank(AttributeGroup.Pipe_Out)))
                    {
                        // Re-finds the property by Name equal to the display name. If no Name
                        // matches, this branch changes nothing and the fallback further down
                        // restores result.
                        result = Properties.Where(p => p.Name == selectedAttributeName).FirstOrDefault();

                        if (result != null)
                        {
                            // Mutates the property's Name in place, stripping the Pipe In/Out
                            // words, before the count check below.
                            result.Name = result.Name.RemovePipeInWord().RemovePipeOutWord().Trim();
                            var pAttribute = PartAttributes.Where(y => y.Id == result.Id).FirstOrDefault();
                            // The count includes the renamed property itself. The available entry
                            // is re-shown only when exactly one property carries the part
                            // attribute's name.
                            if (Properties.Where(y => pAttribute != null && y.Name == pAttribute.Name).Count() == 1)
                            {
                                var prop = AvailableProperties.Where(p => pAttribute != null && p.Name == pAttribute.Name).FirstOrDefault();
                                if (prop != null) prop.IsVisible = true;
                            }
                            PartAttributes.Remove(PartAttributes.Where(x => x.Id == result.Id).FirstOrDefault());
                        }
                    }

                    else if (selectedAttributeName.Contains(Classes.Extensions.ReplaceUnderScoreToBlank(AttributeGroup.Catchment)))
                    {
                        result = Properties.Where(p => p.Name == selectedAttributeName).FirstOrDefault();

                        if (result != null)
                        {
                            result.Name = result.Name.RemoveCatchmentWord().Trim();
                            // Catchment columns match their part attribute by the resolved header
                            // name, not by Id as the other branches do.
                            ColumnInfo colInfo = Common.GetHeaderNameAndUserPresistenceColumn(result.Name);
                            var pAttribute = PartAttributes.Where(y => y.Name == colInfo.HeaderName).FirstOrDefault();
                            // Row-id attributes never make the available entry visible again.
                            if (Properties.Where(y => pAttribute != null && y.Name == pAttribute.Name).Count() == 1 && !isRowIdAttribute)
                            {
                                var prop = AvailableProperties.Where(p => pAttribute != null && p.Name == pAttribute.Name).FirstOrDefault();
                                if (prop != null) prop.IsVisible = true;
                            }
							// The part attribute is dropped only for non-row-id attributes and
							// only when catchment properties are kept as separate props.
							if(!isRowIdAttribute && UserSettings.Default.CatchmentPropSettings == CatchmentPropSettings.SeperateProp)
								PartAttributes.Remove(PartAttributes.Where(x => x.Id == result.Id).FirstOrDefault());
                        }
                    }

                    else
                    {
						// Ordinary attributes leave PartAttributes untouched and only re-show
						// their available entry.
						var prop = AvailableProperties.Where(p => p.Name == result.Name).FirstOrDefault();
						if (prop != null) prop.IsVisible = true;
                    }
                    
                    // The sheet column is located by display name. If none is found, no sheet
                    // column is deleted, but the model updates below still run.
                    var column = GetColumOnIndex(GetActiveWorksheet(), selectedAttributeName);
                    if (column != null)
                    {
                        column.EntireColumn.Delete();
                    }
                    // Falls back to the DisplayName match when the branch lookup by Name returned
                    // null.
                    result = result ?? originalResult;

					// Both counts for either tab. For example, removing a Pipe-type attribute
					// while the Structure tab is selected deletes only the Structure sheet column,
					// and Properties, _partsTable and the column orders keep it.
					if (bypassRemoveConfirmationDialog || SelectedTabIndex == WorkbookSheet.All ||
						(SelectedTabIndex == WorkbookSheet.Structure && (result.Type == NetworkType.Both || result.Type == NetworkType.Structure)) ||
						(SelectedTabIndex == WorkbookSheet.Pipe && (result.Type == NetworkType.Both || result.Type == NetworkType.Pipe)))
					{
						Properties.Remove(result);
						// Guarded because DataColumnCollection.Remove with an unknown name throws
						// ArgumentException.
						if (_partsTable.Columns.Contains(selectedAttributeName))
							_partsTable.Columns.Remove(selectedAttributeName);
						RemoveFromColumnsOrder(selectedAttributeName);
					}
                }
            }
        }

      
        /// <summary>
        /// Removes every occurrence of the name from each tab's column order. Tabs with no entry in
        /// _ColumnsOrders are skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemoveFromColumnsOrder(string selectedAttributeName)
        {
            if (_ColumnsOrders.ContainsKey(WorkbookSheet.All))
            {
                _ColumnsOrders[WorkbookSheet.All].RemoveAll(y => y == selectedAttributeName);
            }
            if (_ColumnsOrders.ContainsKey(WorkbookSheet.Structure))
            {
                _ColumnsOrders[WorkbookSheet.Structure].RemoveAll(y => y == selectedAttributeName);
            }
            if (_ColumnsOrders.ContainsKey(WorkbookSheet.Pipe))
            {
                _ColumnsOrders[WorkbookSheet.Pipe].RemoveAll(y => y == selectedAttributeName);
            }
        }

		/// <summary>
		/// Returns null when there is no workbook or no active sheet. The sheet is chosen by fixed
		/// name from SelectedTabIndex, defaulting to the All sheet, and the lock is released in
		/// finally even if the lookup throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IWorksheet GetWorkSheet()
        {
            if(GetWorkbook() != null && GetWorkbook().ActiveSheet != null) 
            { 
                try
                {
                    GetWorkbook().GetLock();

                    string sheetName = "1. All";
                    if (SelectedTabIndex == WorkbookSheet.Structure)
                    {
                        sheetName = "2. Structure";
                    }
                    else if (SelectedTabIndex == WorkbookSheet.Pipe)
                    {
                        sheetName = "3. Pipe";
                    }

                    return  GetWorkbook().ActiveWorkbook.Worksheets[sheetName];
                }
                finally
                {
                    GetWorkbook().ReleaseLock();
                }
            }
            return  null;
        }

        /// <summary>
        /// Create a Table based on the network template
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CreateDataTable(List<PipeNetworkRow> templateRows)
        {
            // A null or empty template list returns before the open workbook or current rows are
            // touched.
            if (templateRows == null || templateRows.Count == 0) return;

            if (IsWorkbookOpened()) CloseWorkbook(false);

            // AcceptChanges commits the cleared state so no row changes remain pending in
            // _partsTable.
            _partsTable.Rows.Clear();
            _partsTable.AcceptChanges();
            PickPoints.Clear();
            // Keeps only parts from AllParts whose id appears in some row of some template.
            var presets = AllParts.Where(p => templateRows.Any(t => t.Rows.Any(r => r.id == p.PipeNetworkPartId))).ToList();

            // The template with Id 0 holds parts absent from AllParts. Each one becomes a
            // placeholder marked custom, with type Both, so it appears on every tab.
            var res4 = templateRows.FirstOrDefault(p => p.Id == 0);
            if (res4 != null)
            {
                foreach (var row in res4.Rows)
                {
                    presets.Add(new PipeNetworkPart()
                    {
                        PipeNetworkPartId = row.id,
                        PipeNetworks = new PipeNetwork() { PipeNetworkId = 99999 },
                        IsCustomPart = true,
                        Type = NetworkType.Both
                    });
                }
            }

            var workSheetRows = new List<WorkSheetRow>();
            templateRows.ForEach(c => c.Rows.ToList().ForEach(r => workSheetRows.Add(r)));
            // Flattens all template rows, sorts them by sequence and keeps the ids. For example,
            // rows (sequence 2, id 3) and (sequence 1, id 7) give [7, 3].
            var rows = workSheetRows.OrderBy(d => d.sequence).Select(t => t.id).ToList();
            // Parts follow the position of their id in that list, so with [7, 3] part 7 comes
            // before part 3. An id that is absent gets -1 and sorts first, and a duplicated id
            // takes its first position.
            presets = presets.OrderBy(i => rows.IndexOf(i.PipeNetworkPartId)).ToList();
            UpdateRows(presets, true);
            UpdateWorkbookControlVisiblityByTabindex();
        }

        /// <summary>
        /// Apply a template to the columns of the worksheet
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CreateTemplate(PipePlannerTemplate pipePlannerTemplate)
        {
            // Returns when the template has no columns. A null template throws here.
            if (pipePlannerTemplate.Columns == null || pipePlannerTemplate.Columns.Count == 0) return;

            var properties = new List<PropertyItem>();

            for (var i = 0; i < pipePlannerTemplate.Columns.Count; i++)
            {
                // Template columns are matched to PartAttributes by name, and columns with no
                // matching attribute are skipped.
                var attributeItem = PartAttributes.FirstOrDefault(x => x.Name == pipePlannerTemplate.Columns[i].ColumnName);

                // Calculated fields collapse to Common.CALCULATED_FIELD for Name and DisplayName
                // and are typed Pipe. Other attributes get a group name of the trimmed group plus
                // TELBEZOString.DASH plus their network type.
                if (attributeItem != null)
                    properties.Add(
                        new PropertyItem()
                        {
                            Id = attributeItem.Id,
                            Name =
                                attributeItem.AttributeGroup == AttributeGroup.Calculated_Fields
                                    ? Common.CALCULATED_FIELD
                                    : attributeItem.Name,
                                DisplayName =
                                attributeItem.AttributeGroup == AttributeGroup.Calculated_Fields
                                    ? Common.CALCULATED_FIELD
                                    : attributeItem.DisplayName,

                            Group = new ExpandableGroupName()
                            {
                                Name =
                                    attributeItem.AttributeGroup == AttributeGroup.Calculated_Fields
                                        ? Extensions.ReplaceUnderScoreToBlank(AttributeGroup.Calculated_Fields)
                                        : Extensions
                                            .ReplaceUnderScoreToBlank(attributeItem.AttributeGroup)
                                            .Trim() + TELBEZOString.DASH +
                                            attributeItem.NetworkType.ToString()
                            },
                            Type =
                                attributeItem.AttributeGroup == AttributeGroup.Calculated_Fields ?
                                NetworkType.Pipe : attributeItem.NetworkType,
                            DataType =
                                attributeItem.DataType,
                            IsReadOnly = attributeItem.IsReadOnly
                        });
            }
            AvailableProperties.Where(x => pipePlannerTemplate.Columns.Any(c => c.ColumnName == x.Name)).ToList();

            // The first three helpers take the list by ref, so any replacement they make is what
            // the following helper sees.
            UpdatePartProperties(ref properties);
            UpdateMultiSelectCalculatedFields(ref properties);
            UpdateRemoveableColumns(ref properties);
            UpdateRemoveableColumnsInHeirarchyWise(properties);

            SetCurrentFileExistingCalculatedFormulaeDTO(pipePlannerTemplate.CustomCellValues);
            // Each tab's order is overwritten or added with the template's own list object. Later
            // RemoveFromColumnsOrder calls therefore edit those same lists.
            if (_ColumnsOrders.ContainsKey(WorkbookSheet.All))
            {
                _ColumnsOrders[WorkbookSheet.All] = pipePlannerTemplate.ColumnsOrderInAllTab;
            }
            else
            {
                _ColumnsOrders.Add(WorkbookSheet.All, pipePlannerTemplate.ColumnsOrderInAllTab);
            }
            if (_ColumnsOrders.ContainsKey(WorkbookSheet.Pipe))
            {
                _ColumnsOrders[WorkbookSheet.Pipe] = pipePlannerTemplate.ColumnsOrderInPipeTab;
            }
            else
            {
                _ColumnsOrders.Add(WorkbookSheet.Pipe, pipePlannerTemplate.ColumnsOrderInPipeTab);
            }
            if (_ColumnsOrders.ContainsKey(WorkbookSheet.Structure))
            {
                _ColumnsOrders[WorkbookSheet.Structure] = pipePlannerTemplate.ColumnsOrderInStructureTab;
            }
            else
            {
                _ColumnsOrders.Add(WorkbookSheet.Structure, pipePlannerTemplate.ColumnsOrderInStructureTab);
            }
            // Uses the order of the selected tab: Structure, Pipe, or All for any other value.
            List<string> columnOrder = SelectedTabIndex == WorkbookSheet.Structure ? pipePlannerTemplate.ColumnsOrderInStructureTab : SelectedTabIndex == WorkbookSheet.Pipe ? pipePlannerTemplate.ColumnsOrderInPipeTab : pipePlannerTemplate.ColumnsOrderInAllTab;
            // Sorts Properties, not the list built above, by position in that order. Names missing
            // from the order get -1 and come first, and OrderBy keeps their existing order.
            List<PropertyItem> propertyItemList = Properties.OrderBy(a => columnOrder.IndexOf(a.Name)).ToList();
            ReOrderColumnSequence(propertyItemList, GetActiveWorksheet());

            // Reapplies the saved expander states for the selected tab, which are null for a tab
            // outside the three known ones.
            List<PropertyGroupExpanderState> stateCollection = getPropertyGroupExpanderState();
            SetPropertyGroupExpanderState(stateCollection);

        }

        /// <summary>
        /// Reads the expander states saved in user settings for the selected tab and returns null
        /// for any other tab value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<TELBEZO.CIM.PipePlanner.Classes.PropertyGroupExpanderState> getPropertyGroupExpanderState()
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

        #endregion
    }
}
