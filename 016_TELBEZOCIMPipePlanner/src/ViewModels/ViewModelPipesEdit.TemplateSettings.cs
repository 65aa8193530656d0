/*
 * Saves and restores the pipe-network editor's settings as a PipePlannerTemplate.
 * GetAsPipePlannerTemplate captures the editor state: column order, grouped network rows, custom
 * cell values, grid layout, sort state and export options. SetUserAppliedSetting pushes a template
 * back into the view model and the data grid. The template goes to user settings and the drawing
 * when the editor closes, is re-applied on load, or is written as JSON to a file. Custom columns
 * and rows live in the OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH table. CreateOrUpdatePropertiesTab
 * adds to that table and GetUpdatedCellValueList reads it back, so the two methods form a round
 * trip.
 */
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
using TELBEZO.C3D.Shared;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.CIM.PipePlanner.Extension;
using TELBEZO.CIM.PipePlanner.UI.UserControls;
using TELBEZO.CIM.PipePlanner.UI.UserControls.PropertiesTab;
using TELBEZO.CIM.PipePlanner.UI.Windows;
using TELBEZO.CIM.PipePlanner.Windows;
using TELBEZO.Wpf.Shared;
using Newtonsoft.Json;

namespace TELBEZO.CIM.PipePlanner.ViewModels
{
    internal partial class ViewModelPipesEdit : CivilMainViewModelBase
    {
        /// <summary>
        /// Merges stored custom cell values into the table and the model lists. A missing row,
        /// network part, column or property item is created on first use and reused afterwards. For
        /// example, values (RowId 5, "A") and (RowId 5, "B") give one row, one custom part, two
        /// columns and two property items. Each value is written by plain assignment, so a repeated
        /// entry just sets the same cell again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateOrUpdatePropertiesTab(List<CustomCellValue> lstCustomeCellValueData)
        {
            foreach (CustomCellValue customCellValue in lstCustomeCellValueData)
            {
                // Rows.Find needs a primary key on the table and matches RowId against it. A new
                // row stores RowId in NetworkPartNumber so that later values with the same id land
                // in this row.
                DataRow dataRow = OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH.Rows.Find(customCellValue.RowId);
                if (dataRow == null)
                {
                    dataRow = OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH.NewRow();
                    dataRow[Colname.NetworkPartNumber] = customCellValue.RowId;
                    OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH.Rows.Add(dataRow);
                }
                // Ids that match no drawing part become custom parts under network id 99999 with
                // type Both. GetAsPipePlannerTemplate groups parts by network id, so all such
                // parts end up in one PipeNetworkRow.
                if (!GetNetworkParts().Any((PipeNetworkPart p) => p.NetworkPartId == customCellValue.RowId))
                {
                    GetNetworkParts().Add(new PipeNetworkPart
                    {
                        NetworkPartId = customCellValue.RowId,
                        IsCustomPart = true,
                        NetworkInformation = new NetworkInfo
                        {
                            NetworkId = 99999L
                        },
                        Type = NetworkType.Both
                    });
                }
                if (!OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH.Columns.Contains(customCellValue.ColumnName))
                {
                    OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH.Columns.Add(customCellValue.ColumnName);
                }
                if (!GetPropertyItems().Any((PropertyItem p) => p.Name == customCellValue.ColumnName))
                {
                    // A new custom property takes its id from GetNextCustomPropertyId and goes
                    // into the Custom attribute group. GetUpdatedCellValueList reads back only
                    // columns whose property has IsCustomProperty set.
                    GetPropertyItems().Add(new PropertyItem
                    {
                        Id = GetNextCustomPropertyId(),
                        Name = customCellValue.ColumnName,
                        DisplayName = customCellValue.ColumnName,
                        IsCustomProperty = true,
                        Type = NetworkType.Both,
                        Group = new ExpandableGroupName
                        {
                            Name = AttributeGroup.Custom
                        }
                    });
                }
                dataRow[customCellValue.ColumnName] = customCellValue.Value;
            }
            // Marks all added rows and edited cells as unchanged, so this load does not show up as
            // pending edits in the table.
            OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH.AcceptChanges();
        }

        /// <summary>
        /// Builds a template from the current editor state. When isIgnoreNetwork is true, the
        /// template also records which networks are checked and includes the pressure-network
        /// settings. SetUserAppliedSetting uses those recorded networks in place of the networks
        /// found in Rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private PipePlannerTemplate GetAsPipePlannerTemplate(bool isIgnoreNetwork = false)
        {
            PipePlannerTemplate pipePlannerTemplate = new PipePlannerTemplate();
            if (isIgnoreNetwork)
            {
                pipePlannerTemplate.SelectedPipeNetworks = new List<long>();
                foreach (NetworkInfo networkInfo in PipeNetworks)
                {
                    if (networkInfo.IsSelected)
                    {
                        pipePlannerTemplate.SelectedPipeNetworks.Add(networkInfo.NetworkId);
                    }
                }
            }
            // Column order and the Columns id list are filled before the rows, from the current
            // property items.
            NewRowAndNewColumn(pipePlannerTemplate);
            pipePlannerTemplate.Rows = new List<PipeNetworkRow>();
            using (List<PipeNetworkPart>.Enumerator enumerator2 = GetNetworkParts().GetEnumerator())
            {
                while (enumerator2.MoveNext())
                {
                    PipeNetworkPart partItem = enumerator2.Current;
                    // Rows are grouped by network id: the first part of each network creates its
                    // PipeNetworkRow, and later parts are appended to it. Each WorkSheetRow pairs
                    // a part id with that part's current row index in the workbook view.
                    PipeNetworkRow pipeNetworkRow = pipePlannerTemplate.Rows.FirstOrDefault((PipeNetworkRow p) => p.NetworkId == partItem.NetworkInformation.NetworkId);
                    if (pipeNetworkRow == null)
                    {
                        pipeNetworkRow = new PipeNetworkRow
                        {
                            NetworkId = partItem.NetworkInformation.NetworkId
                        };
                        pipePlannerTemplate.Rows.Add(pipeNetworkRow);
                    }
                    if (pipeNetworkRow.Rows == null)
                    {
                        pipeNetworkRow.Rows = new List<WorkSheetRow>();
                    }
                    pipeNetworkRow.Rows.Add(new WorkSheetRow
                    {
                        id = partItem.NetworkPartId,
                        index = WorkbookViewExtensions.GetRowIndex(GetWorkbookView(), partItem.NetworkPartId)
                    });
                }
            }
            pipePlannerTemplate.CustomCellValues = GetUpdatedCellValueList();
            pipePlannerTemplate.ExcelFileName = ExcelExportFilePath;
            // A collapsed parts grid saves the width held in HHHLLPICMEKOPKGIHGBHLGGPKBGKBCMDPOOJ
            // instead of the current column width.
            pipePlannerTemplate.PartsGridWidth = (IsPartsGridExpanded ? PartsGridColumnDefinition.Value : HHHLLPICMEKOPKGIHGBHLGGPKBGKBCMDPOOJ.Value);
            pipePlannerTemplate.PartsGridVisibility = PartsGridVisibility;
            pipePlannerTemplate.PropertiesGridVisibility = PropertiesGridVisibility;
            pipePlannerTemplate.StructureExportSheetName = StructureSheetName;
            pipePlannerTemplate.PipeExportSheetName = PipeSheetName;
            pipePlannerTemplate.StructureStartCell = StructureStartCell;
            pipePlannerTemplate.PipeStartCell = PipeStartCell;
            // The sort column and sort order are saved only when a sort column is set, so an
            // unsorted grid leaves both template fields at their defaults.
            if (!string.IsNullOrEmpty(FAEIMMOBOHGPAIMDOIMKLAFLPEONNJBPLCCI))
            {
                pipePlannerTemplate.SortColumn = FAEIMMOBOHGPAIMDOIMKLAFLPEONNJBPLCCI;
                pipePlannerTemplate.SortOrder = IMPOPILDMKIADOJLNFLNDPBNJNHJMPCNIBDM;
            }
            pipePlannerTemplate.PartsGridSortColumn = DHLCEHLJMKGDBAOJAIBPNGAAMANINCCJGLKE;
            pipePlannerTemplate.PartsGridSortOrder = GEPKJLKOKAFLIDBALFALBLOMOENPKFCMLABE;
            pipePlannerTemplate.SelectedSheetWritingOption = SelectedSheetWritingOption;
            pipePlannerTemplate.IsExportHeader = IsExportHeader;
            pipePlannerTemplate.IsStructureOrPipeChecked = IsStructureOrPipeChecked;
            pipePlannerTemplate.SelectedTabIndex = SelectedTabIndex;
            UpdatePropertiesTabValue(SelectedTabIndex);
            if (isIgnoreNetwork)
            {
                pipePlannerTemplate.PressureNetworkSettings = PressureNetworkEditUserControlViewModel.GetAsPipePlannerTemplate(isIgnoreNetwork);
            }
            return pipePlannerTemplate;
        }

        /// <summary>
        /// Flattens custom data into CustomCellValue entries, skipping null and empty cells. The
        /// first pass reads each custom-property column across every row. The second pass reads
        /// every column after the first one for rows of custom parts. A custom-property cell in a
        /// custom-part row is therefore emitted by both passes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<CustomCellValue> GetUpdatedCellValueList()
        {
            List<CustomCellValue> customeCellValueList = new List<CustomCellValue>();
            foreach (PropertyItem item in GetPropertyItems())
            {
                if (item.IsCustomProperty)
                {
                    if (OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH.Columns.Contains(item.Name))
                    {
                        // Despite its name, columnIndex walks the rows of the table.
                        for (int columnIndex = 0; columnIndex < OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH.Rows.Count; columnIndex++)
                        {
                            object data = OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH.Rows[columnIndex][item.Name];
                            if (data != null && !string.IsNullOrEmpty(data.ToString()))
                            {
                                customeCellValueList.Add(new CustomCellValue
                                {
                                    ColumnName = item.Name,
                                    RowId = long.Parse(OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH.Rows[columnIndex][Colname.NetworkPartNumber].ToString()),
                                    Value = data.ToString()
                                });
                            }
                        }
                    }
                }
            }
            foreach (PipeNetworkPart part in GetNetworkParts())
            {
                if (part.IsCustomPart)
                {
                    DataRow dataRow = OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH.Rows.Find(part.NetworkPartId);
                    if (dataRow != null)
                    {
                        // Starts at column index 1 and skips only the table's first column.
                        for (int colIndex = 1; colIndex < OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH.Columns.Count; colIndex++)
                        {
                            if (dataRow[colIndex] != null && !string.IsNullOrEmpty(dataRow[colIndex].ToString()))
                            {
                                customeCellValueList.Add(new CustomCellValue
                                {
                                    ColumnName = OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH.Columns[colIndex].ColumnName,
                                    RowId = long.Parse(dataRow[Colname.NetworkPartNumber].ToString()),
                                    Value = dataRow[colIndex].ToString()
                                });
                            }
                        }
                    }
                }
            }
            return customeCellValueList;
        }

        /// <summary>
        /// Fills the template's three tab column-order lists first, then builds Columns as
        /// attribute ids. All Calculated_Fields properties collapse into a single calculated-field
        /// attribute id, added once. Pipe_In and Pipe_Out names are cleaned with the pipe name
        /// pattern and looked up as network attributes. Catchment properties are looked up by their
        /// plain name. Any other property adds its own Id without a duplicate check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NewRowAndNewColumn(PipePlannerTemplate thisList)
        {
            RefreshColumnOrder();
            OrdercolumnInNetworkTab(thisList, WorkbookSheet.All);
            OrdercolumnInNetworkTab(thisList, WorkbookSheet.Structure);
            OrdercolumnInNetworkTab(thisList, WorkbookSheet.Pipe);
            thisList.Columns = new List<int>();
            bool isFound = false;
            using (List<PropertyItem>.Enumerator enumerator = GetPropertyItems().GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    PropertyItem property = enumerator.Current;
                    if (property.Group.ToString().Contains(Classes.Extensions.ToDisplayText(AttributeGroup.Calculated_Fields)))
                    {
                        if (!isFound)
                        {
                            // Only the first calculated-field property adds an id; isFound stops
                            // the rest.
                            thisList.Columns.Add(GetNetworkAttributes().FirstOrDefault((PartAttribute attr) => attr.Name == PipePlannerConstants.sAttrName_CalculatedField).Id);
                            isFound = true;
                        }
                    }
                    else if (property.Group.ToString().Contains(Classes.Extensions.ToDisplayText(AttributeGroup.Pipe_In)) || property.Group.ToString().Contains(Classes.Extensions.ToDisplayText(AttributeGroup.Pipe_Out)))
                    {
                        // Pipe-in and pipe-out variants of one attribute become the same name once
                        // the pattern is removed, so the Any check below keeps a single id for
                        // both.
                        string attributeName = Regex.Replace(property.Name, PipePlannerConstants.sPipeAttributeNamePattern, "").Trim();
                        int? colId = GetNetworkAttributes().FirstOrDefault((PartAttribute attr) => attr.Name == attributeName)?.Id;
                        if (colId.HasValue)
                        {
                            // A property whose name matches no network attribute adds nothing.
                            if (!thisList.Columns.Any((int id) => id == colId))
                            {
                                thisList.Columns.Add(colId.Value);
                            }
                        }
                    }
                    else if (property.Group.ToString().Contains(AttributeGroup.Catchment.ToString()))
                    {
                        int? colId = GetNetworkAttributes().FirstOrDefault((PartAttribute attr) => attr.Name == property.Name)?.Id;
                        if (colId.HasValue)
                        {
                            if (!thisList.Columns.Any((int id) => id == colId))
                            {
                                thisList.Columns.Add(colId.Value);
                            }
                        }
                    }
                    else
                    {
                        thisList.Columns.Add(property.Id);
                    }
                }
            }
        }

        /// <summary>
        /// Sets one tab's column-order list. It starts from the saved order for that sheet if
        /// GetColumnOrderList has one, then appends names taken from the property items. Pipe and
        /// Structure add only names that also appear in NetworkTabColumnNames. All adds every
        /// custom property name with no filter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OrdercolumnInNetworkTab(PipePlannerTemplate thisList, WorkbookSheet workbookSheet)
        {
            if (workbookSheet == WorkbookSheet.Pipe)
            {
                if (GetColumnOrderList().Keys.Contains(WorkbookSheet.Pipe))
                {
                    thisList.ColumnsOrderInPipeTab = GetColumnOrderList()[WorkbookSheet.Pipe];
                }
                IEnumerable<string> result = from p in GetPropertyItems()
                                             where p.Group.ToString().Contains(Classes.Extensions.ToDisplayText(AttributeGroup.Pipe_In)) || p.Group.ToString().Contains(Classes.Extensions.ToDisplayText(AttributeGroup.Pipe_Out))
                                             select p.Name;
                thisList.ColumnsOrderInPipeTab.AddRange(from column in result
                                                        where thisList.NetworkTabColumnNames.Contains(column)
                                                        select column);
                return;
            }
            if (workbookSheet == WorkbookSheet.Structure)
            {
                if (GetColumnOrderList().Keys.Contains(WorkbookSheet.Structure))
                {
                    thisList.ColumnsOrderInStructureTab = GetColumnOrderList()[WorkbookSheet.Structure];
                }
                IEnumerable<string> structureColumns = from p in GetPropertyItems()
                                                       where p.Group.ToString().Contains(AttributeGroup.Catchment.ToString())
                                                       select p.Name;
                thisList.ColumnsOrderInStructureTab.AddRange(from column in structureColumns
                                                             where thisList.NetworkTabColumnNames.Contains(column)
                                                             select column);
                return;
            }
            if (workbookSheet == WorkbookSheet.All)
            {
                if (GetColumnOrderList().Keys.Contains(WorkbookSheet.All))
                {
                    thisList.ColumnsOrderInAllTab = GetColumnOrderList()[WorkbookSheet.All];
                }
                thisList.ColumnsOrderInAllTab.AddRange(from p in GetPropertyItems()
                                                       where p.IsCustomProperty
                                                       select p.Name);
            }
        }

        /// <summary>
        /// Writes the settings for the active network tab as JSON to the given path, overwriting
        /// any existing file. A null or whitespace path does nothing. The Both tab writes this
        /// editor's template and any other tab writes the pressure-network template. Neither
        /// includes the selected-network list, because isIgnoreNetwork is false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void IsExportNetworkFromDrawing(string isFromDrawing)
        {
            if (string.IsNullOrWhiteSpace(isFromDrawing))
            {
                return;
            }
            if (SelectedNetworkTabIndex == NetworkType.Both)
            {
                PipePlannerTemplate itemToSerialize = GetAsPipePlannerTemplate(false);
                File.WriteAllText(isFromDrawing, JsonConvert.SerializeObject(itemToSerialize));
                return;
            }
            PressureNetworkTemplate itemToSerialize2 = PressureNetworkEditUserControlViewModel.GetAsPipePlannerTemplate(false);
            File.WriteAllText(isFromDrawing, JsonConvert.SerializeObject(itemToSerialize2));
        }

        /// <summary>
        /// Saves the editor state to user settings and to the current drawing's database when the
        /// editor closes. The state includes selected networks and pressure settings. Any exception
        /// is logged and not rethrown, so closing continues.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SaveUserAppliedSettingOnCloseCommand()
        {
            try
            {
                UserSettings.Default.PipePlannerSettings = GetAsPipePlannerTemplate(true);
                PipePlannerTemplate.StoreSettingsInDrawing(UserSettings.Default.PipePlannerSettings, GetCurrentDatabase());
            }
            catch (Exception ex)
            {
                ((AddIn)Commands.GetAddIn()).FileLogger.LogException(ex);
            }
        }

        /// <summary>
        /// Re-applies the stored settings to this editor, then to the pressure-network editor. When
        /// no settings are stored, the first call returns early and reading PressureNetworkSettings
        /// throws. The catch logs that exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetNetworkEditSettingsOnLoad()
        {
            try
            {
                SetUserAppliedSetting(UserSettings.Default.PipePlannerSettings, true);
                PressureNetworkEditUserControlViewModel.SetUserAppliedSetting(UserSettings.Default.PipePlannerSettings.PressureNetworkSettings, true);
            }
            catch (Exception ex)
            {
                ((AddIn)Commands.GetAddIn()).FileLogger.LogException(ex);
            }
        }

        /// <summary>
        /// Applies a template to the view model with the form disabled; the finally block always
        /// ends progress and re-enables the form, including after the early return on a null
        /// template. Networks are only ever set to selected, never cleared. With isIgnoreNetwork
        /// they are chosen from SelectedPipeNetworks, otherwise from the network ids in Rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetUserAppliedSetting(PipePlannerTemplate thisTemplate, bool isIgnoreNetwork = false)
        {
            new ProgressEventArgs(true, false);
            IsFormEnable = false;
            try
            {
                if (thisTemplate == null)
                {
                    return;
                }
                // Reports progress at -1, then 55, then 80 as the steps below run.
                UpdateProgressState(-1, PipePlannerConstants.sApplyNetworksSettings, PipePlannerConstants.sLoadingProgressMessage, true, false);
                foreach (NetworkInfo pipeNetwork in PipeNetworks)
                {
                    if (isIgnoreNetwork)
                    {
                        if (thisTemplate.SelectedPipeNetworks.Any((long networkId) => networkId == pipeNetwork.NetworkId))
                        {
                            pipeNetwork.IsSelected = true;
                        }
                    }
                    else if (thisTemplate.Rows.Any((PipeNetworkRow row) => row.NetworkId == pipeNetwork.NetworkId))
                    {
                        pipeNetwork.IsSelected = true;
                    }
                }
                if (!string.IsNullOrEmpty(thisTemplate.SortColumn))
                {
                    FAEIMMOBOHGPAIMDOIMKLAFLPEONNJBPLCCI = thisTemplate.SortColumn;
                    IMPOPILDMKIADOJLNFLNDPBNJNHJMPCNIBDM = thisTemplate.SortOrder;
                }
                if (!string.IsNullOrEmpty(thisTemplate.PartsGridSortColumn))
                {
                    DHLCEHLJMKGDBAOJAIBPNGAAMANINCCJGLKE = thisTemplate.PartsGridSortColumn;
                    GEPKJLKOKAFLIDBALFALBLOMOENPKFCMLABE = thisTemplate.PartsGridSortOrder;
                }
                // Restores the sort arrow to the column whose header matches the stored parts-grid
                // sort column and clears every other column. When no sort was stored, the previous
                // values of these fields decide.
                foreach (DataGridColumn column in GetPipeNetworksDataGrid().Columns)
                {
                    if (column.Header.ToString() == DHLCEHLJMKGDBAOJAIBPNGAAMANINCCJGLKE)
                    {
                        column.SortDirection = GEPKJLKOKAFLIDBALFALBLOMOENPKFCMLABE;
                    }
                    else
                    {
                        column.SortDirection = null;
                    }
                }
                GetPipeNetworksDataGrid().Items.Refresh();
                UpdateProgressState(55, PipePlannerConstants.sApplyNetworksProperties, PipePlannerConstants.sLoadingProgressMessage, true, false);
                // Network data is rebuilt before the properties are displayed and custom cell
                // values are applied, so those values go into a freshly loaded table.
                UpdateNetworkEdit(true);
                IsFormEnable = false;
                // Only rows that pass HasWorksheetRows are passed on to DisplayProperties.
                DisplayProperties(thisTemplate.Rows.Where(HasWorksheetRows).ToList());
                ApplyCustomCellValues(thisTemplate);
                SelectedSheetWritingOption = thisTemplate.SelectedSheetWritingOption;
                // Sheet names and start cells are overwritten only when the template holds a
                // non-empty value; otherwise the current values stay.
                if (!string.IsNullOrEmpty(thisTemplate.StructureExportSheetName))
                {
                    StructureSheetName = thisTemplate.StructureExportSheetName;
                }
                if (!string.IsNullOrEmpty(thisTemplate.PipeExportSheetName))
                {
                    PipeSheetName = thisTemplate.PipeExportSheetName;
                }
                if (!string.IsNullOrEmpty(thisTemplate.StructureStartCell))
                {
                    StructureStartCell = thisTemplate.StructureStartCell;
                }
                if (!string.IsNullOrEmpty(thisTemplate.PipeStartCell))
                {
                    PipeStartCell = thisTemplate.PipeStartCell;
                }
                PartsGridVisibility = thisTemplate.PartsGridVisibility;
                PropertiesGridVisibility = thisTemplate.PropertiesGridVisibility;
                // The expanded flags follow the stored visibility: Visible means expanded. The
                // width is applied in pixels, and RaisePropertyChanged then announces the layout
                // change under sGridLayoutPropertyName.
                IsPartsGridExpanded = (thisTemplate.PartsGridVisibility == Visibility.Visible);
                IsPropertiesGridExpanded = (thisTemplate.PropertiesGridVisibility == Visibility.Visible);
                PartsGridColumnDefinition = new GridLength(thisTemplate.PartsGridWidth, GridUnitType.Pixel);
                RaisePropertyChanged(PipePlannerConstants.sGridLayoutPropertyName);
                ExcelExportFilePath = thisTemplate.ExcelFileName;
                SelectedTabIndex = thisTemplate.SelectedTabIndex;
                IsExportHeader = thisTemplate.IsExportHeader;
                IsStructureOrPipeChecked = thisTemplate.IsStructureOrPipeChecked;
                // The Networks tab is loaded here only when settings are restored on load, that
                // is, when isIgnoreNetwork is true.
                if (isIgnoreNetwork && SelectedTabIndex == PipePlannerTab.Networks)
                {
                    LoadNetworkTab();
                }
                UpdateProgressState(80, PipePlannerConstants.sApplyPropertiesTabSettings, PipePlannerConstants.sLoadingProgressMessage, true, false);
            }
            catch (Exception ex)
            {
                // Errors are shown to the user against the editor's window handle instead of being
                // rethrown.
                ExceptionHandler.Show(ex, PipePlannerConstants.sErrorInLoadingCustomizedSettings, WindowHandle);
            }
            finally
            {
                FinishProgress();
                IsFormEnable = true;
            }
        }
    }
}
