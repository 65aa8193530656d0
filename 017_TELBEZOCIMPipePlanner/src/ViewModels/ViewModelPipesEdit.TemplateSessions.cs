/*
 * Saves and restores the pipe editor's layout as template objects, which are written to JSON files
 * or stored as session settings, and keeps the middle data table in step with the spreadsheet
 * while cells are edited. GetTemplateObject builds a template from the parts, properties, sort
 * state, sheet names and grid layout, and its helpers collect column ids, per-sheet column orders
 * and non-empty custom cell values. LoadTemplateObject runs the reverse path: it selects networks,
 * restores sort state, reloads the controls, then fills the middle grid and copies the settings
 * back. A session template also carries the selected network ids and the pressure-network
 * settings; a file template carries neither, and a file saved from a pressure-network tab holds
 * only that tab's template. HandleCellEndEdit validates each spreadsheet edit, writes it back to
 * the matching property or table row, and holds the workbook lock until it is done.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Runtime;
using TELBEZO.C3D.Data;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Common;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.CIM.PipePlanner.Extension;
using TELBEZO.CIM.PipePlanner.Factory;
using TELBEZO.CIM.PipePlanner.Model;
using TELBEZO.CIM.PipePlanner.ViewModels.UserControls;
using TELBEZO.CIM.PipePlanner.Views;
using TELBEZO.CIM.PipePlanner.Windows;
using TELBEZO.CIM.PipePlanner.Xml.Config;
using TELBEZO.Util.CommonDialogs.Classes;
using Newtonsoft.Json;
using SpreadsheetGear;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Data = TELBEZO.C3D.Data.Network;
using SpreadSheetColor = SpreadsheetGear.Color;
using Color = System.Windows.Media.Color;
using ColorConverter = System.Windows.Media.ColorConverter;
using ToolTip = System.Windows.Controls.ToolTip;
using System.IO;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.C3D.Shared;
using TELBEZO.CIM.PipePlanner.Interfaces;
using Autodesk.C3D.Utils.Extensions;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.CompressionTools.Classes;
using TELBEZO.CIM.PipePlanner.Controllers;
using TELBEZO.CIM.PipePlanner.Classes.AutocadInterimEntity;

namespace TELBEZO.CIM.PipePlanner.ViewModels
{
    internal partial class ViewModelPipesEdit : CivilMainViewModelBase
    {
        /// <summary>
        /// Puts saved custom cell values back into the middle table, creating any row, column, part
        /// entry or property entry that does not yet exist, so that a template saved with custom
        /// parts or columns rebuilds them on load.
        /// </summary>
        void LoadTemplateCustomCellValues(List<CustomCellValue> customCellValues)
        {
            foreach (CustomCellValue value in customCellValues)
            {
                // Rows.Find searches on the table's primary key, so the table must have a primary
                // key on the ID column; a null result means the part is not in the grid yet.
                DataRow isRowExistsInMiddileGrid = _dtMiddleGrid.Rows.Find(value.RowId);
                // A row id missing from the table gets a new row, which is added to Rows so the
                // values written to it are kept in the table.
                if (isRowExistsInMiddileGrid == null)
                {
                    isRowExistsInMiddileGrid = _dtMiddleGrid.NewRow();
                    isRowExistsInMiddileGrid["ID"] = value.RowId;
                    _dtMiddleGrid.Rows.Add(isRowExistsInMiddileGrid);
                }

                // A row id with no workbook part becomes a custom part under the placeholder
                // network id CustomPartPipeNetworkId. The type is Both so the part counts for both
                // the structure and the pipe sheets, and the Any check keeps a repeated row id
                // from adding a second entry.
                if (!PipeNetworkPartsAddedToWorkbook.Any(p => p.NetworkPartId == value.RowId))
                {
                    PipeNetworkPartsAddedToWorkbook.Add(new PipeNetworkPart
                    {
                        NetworkPartId = value.RowId,
                        IsCustomPart = true,
                        NetworkInformation = new NetworkInfo() { NetworkId = CustomPartPipeNetworkId },
                        Type = TELBEZO.CIM.PipePlanner.Enums.NetworkType.Both
                    });
                }

                if (!_dtMiddleGrid.Columns.Contains(value.ColumnName))
                {
                    // DataColumnCollection.Add with only a name creates a string column, so
                    // restored custom values are stored as text.
                    _dtMiddleGrid.Columns.Add(value.ColumnName);
                }

                if (!PropertiesAddedToWorkbook.Any(p => p.Name == value.ColumnName))
                {
                    // A column name with no matching property becomes a custom property in the
                    // Custom group with a freshly generated id, so it shows up on the properties
                    // side and is exported again by GetCustomCellValuesToTemplate.
                    PropertiesAddedToWorkbook.Add(new PropertyItem
                    {
                        Id = GetNewPropertyId(),
                        Name = value.ColumnName,
                        DisplayName = value.ColumnName,
                        IsCustomProperty = true,
                        Type = TELBEZO.CIM.PipePlanner.Enums.NetworkType.Both,
                        Group = new ExpandableGroupName { Name = AttributeGroup.Custom }
                    });
                }

                isRowExistsInMiddileGrid[value.ColumnName] = value.Value;
            }
            // Commits every added row and written value, which marks the rows Unchanged and keeps
            // these restored values out of any later change tracking.
            _dtMiddleGrid.AcceptChanges();
        }
        /// <summary>
        /// Builds a template from the current editor state. With IsSession true it also records the
        /// ids of the checked networks and nests the pressure-network settings, which is how
        /// SaveSession differs from SaveTemplateToFile.
        /// </summary>
        TELBEZO.CIM.PipePlanner.Classes.PipePlannerTemplate GetTemplateObject(bool IsSession = false)
        {
            TELBEZO.CIM.PipePlanner.Classes.PipePlannerTemplate template = new TELBEZO.CIM.PipePlanner.Classes.PipePlannerTemplate();
            if (IsSession)
            {
                template.SelectedPipeNetworks = new List<long>();
                foreach (NetworkInfo network in PipeNetworks)
                {
                    if (network.IsSelected)
                    {
                        template.SelectedPipeNetworks.Add(network.NetworkId);
                    }
                }
            }
            // Filled first because AddColumnsToTemplate refreshes the current tab's properties
            // through GetPropertiesAddedToCurrentTab before it writes column ids and orders.
            AddColumnsToTemplate(template);

            template.Rows = new List<PipeNetworkRow>();
            // Groups the workbook parts by network, with one PipeNetworkRow for each network id,
            // and keeps each part's position from the spreadsheet view. For example, parts 10 and
            // 12 on network 5 and part 11 on network 7 give two rows: network 5 with ids 10 and
            // 12, and network 7 with id 11.
            foreach (PipeNetworkPart partItem in PipeNetworkPartsAddedToWorkbook)
            {
                var row = template.Rows.FirstOrDefault(r => r.NetworkId == partItem.NetworkInformation.NetworkId);
                if (row == null)
                {
                    row = new PipeNetworkRow
                    {
                        NetworkId = partItem.NetworkInformation.NetworkId
                    };
                    template.Rows.Add(row);
                }
                if (row.Rows == null)
                {
                    row.Rows = new List<WorkSheetRow>();
                }
                row.Rows.Add(new WorkSheetRow()
                {
                    id = partItem.NetworkPartId,
                    index = WbViewParts.GetPartItemIndex(partItem.NetworkPartId),
                });
            }
            template.CustomCellValues = GetCustomCellValuesToTemplate();
            template.ExcelFileName = ExcelExportFilePath;
            // When the parts grid is collapsed, the width that was saved before collapsing is
            // stored instead of the collapsed width, so a later load reopens it at its full size.
            template.PartsGridWidth = IsPartsGridExpanded
                ? PartsGridColumnDefinition.Value : _partsGridOriginalColumnDefinition.Value;
            template.PartsGridVisibility = PartsGridVisibility;
            template.PropertiesGridVisibility = PropertiesGridVisibility;
            template.StructureExportSheetName = StructureSheetName;
            template.PipeExportSheetName = PipeSheetName;
            template.StructureStartCell = StructureStartCell;
            template.PipeStartCell = PipeStartCell;
            // The middle-grid sort is stored only when a sort column is set, and
            // LoadTemplateObject applies it back only when the stored column is non-empty.
            if (!string.IsNullOrEmpty(_currentSortColumn))
            {
                template.SortColumn = _currentSortColumn;
                template.SortOrder = _currentSortOrder;
            }
            template.PartsGridSortColumn = _currentPartsListSortColumn;
            template.PartsGridSortOrder = _currentPartsListSortDirection;
            template.SelectedSheetWritingOption = SelectedSheetWritingOption;
            template.IsExportHeader = IsExportHeader;
            template.IsStructureOrPipeChecked = IsStructureOrPipeChecked;
            template.SelectedTabIndex = SelectedTabIndex;
            AssignPropertyExpanderState(SelectedTabIndex);
            if (IsSession)
            {
                template.PressureNetworkSettings = PressureNetworkEditUserControlViewModel.GetTemplateObject(IsSession);
            }
            return template;
        }

        /// <summary>
        /// Gathers the non-empty cell values that a template must carry itself: every cell in a
        /// custom property's column, and every cell of a custom part's row. Cells from standard
        /// columns on standard parts are skipped because reloading the networks can read them
        /// again.
        /// </summary>
        List<CustomCellValue> GetCustomCellValuesToTemplate()
        {
            List<CustomCellValue> customCellValues = new List<CustomCellValue>();
            foreach (PropertyItem property in PropertiesAddedToWorkbook)
            {
                if (property.IsCustomProperty)
                {
                    if (_dtMiddleGrid.Columns.Contains(property.Name))
                    {
                        for (int i = 0; i < _dtMiddleGrid.Rows.Count; i++)
                        {
                            var cellValue = _dtMiddleGrid.Rows[i][property.Name];
                            // DBNull.ToString() returns an empty string, so unset cells are
                            // skipped together with blank ones.
                            if (cellValue != null && !string.IsNullOrEmpty(cellValue.ToString()))
                            {
                                customCellValues.Add(new CustomCellValue
                                {
                                    ColumnName = property.Name,
                                    RowId = long.Parse(_dtMiddleGrid.Rows[i]["ID"].ToString()),
                                    Value = cellValue.ToString()
                                });
                            }
                        }
                    }
                }
            }

            foreach (PipeNetworkPart partItem in PipeNetworkPartsAddedToWorkbook)
            {
                if (partItem.IsCustomPart)
                {
                    var dRow = _dtMiddleGrid.Rows.Find(partItem.NetworkPartId);
                    if (dRow != null)
                    {
                        // Starts at index 1 so that column 0 is not exported as a custom value.
                        for (int i = 1; i < _dtMiddleGrid.Columns.Count; i++)
                        {
                            var cellValue = dRow[i];
                            if (cellValue != null && !string.IsNullOrEmpty(cellValue.ToString()))
                            {
                                customCellValues.Add(new CustomCellValue
                                {
                                    ColumnName = _dtMiddleGrid.Columns[i].ColumnName,
                                    RowId = long.Parse(dRow["ID"].ToString()),
                                    Value = cellValue.ToString()
                                });
                            }
                        }
                    }
                }
            }
            return customCellValues;
        }
        /// <summary>
        /// Writes the three per-sheet column orders and then the list of attribute ids to restore.
        /// Generated properties are mapped back to their base attribute ids, and duplicates are
        /// dropped for the calculated, Pipe In/Out and catchment groups.
        /// </summary>
        void AddColumnsToTemplate(TELBEZO.CIM.PipePlanner.Classes.PipePlannerTemplate template)
        {
            GetPropertiesAddedToCurrentTab();
            AddColumnsOrderInTabToTemplate(template, WorkbookSheet.All);
            AddColumnsOrderInTabToTemplate(template, WorkbookSheet.Structure);
            AddColumnsOrderInTabToTemplate(template, WorkbookSheet.Pipe);
            
            template.Columns = new List<int>();
            bool isDepthPropAdded = false;
            foreach (PropertyItem property in PropertiesAddedToWorkbook)
            {
                // All calculated-field properties together produce a single entry, the id of the
                // depth-calculation attribute, added the first time such a property is seen.
                if (property.Group.ToString().Contains(AttributeGroup.Calculated_Fields.ReplaceUnderScoreToBlank()))
                {
                    if (!isDepthPropAdded)
                    {
                        template.Columns.Add(PartAttributes.FirstOrDefault(a => a.AttributeGroup == AttributeGroup.Calculated_Fields && a.Name == Common.DepthCalculationFieldName).Id);
                        isDepthPropAdded = true;
                    }
                }
                else if (property.Group.ToString().Contains(AttributeGroup.Pipe_In.ReplaceUnderScoreToBlank())
                    || property.Group.ToString().Contains(AttributeGroup.Pipe_Out.ReplaceUnderScoreToBlank()))
                {
                    // Strips the generated suffix from the property name, for example "Invert
                    // Elevation 1(Pipe In)" becomes "Invert Elevation". The group name has " -
                    // Structure" removed before it is compared with the attribute group after
                    // ReplaceUnderScoreToBlank.
                    string attributeName = Regex.Replace(property.Name, @"\d+\(+(Pipe In|Pipe Out)+\)", "").Trim();
                    var colId = PartAttributes.FirstOrDefault(a => a.Name == attributeName
                    && a.AttributeGroup.ReplaceUnderScoreToBlank() == property.Group.ToString().Replace(" - Structure", ""))?.Id;
                    if (colId.HasValue && !template.Columns.Any(c => c == colId.Value))
                    {
                        template.Columns.Add(colId.Value);
                    }
                }
                else if (property.Group.ToString().Contains(AttributeGroup.Catchment.ToString()))
                {
                    // Catchment property names are matched after the catchment word and any digits
                    // are removed, with both sides passed through GetForMatchValue. This lets
                    // several numbered catchment columns map to one attribute id, which the Any
                    // check then adds only once.
                    var colId = PartAttributes.FirstOrDefault(
                        a => a.Name.GetForMatchValue() == property.Name.RemoveCatchmentWord().RemoveDigits().GetForMatchValue()
                        && a.AttributeGroup == AttributeGroup.Catchment)?.Id;
                    if (colId.HasValue && !template.Columns.Any(c => c == colId.Value))
                    {
                        template.Columns.Add(colId.Value);
                    }
                }
                else
                {
                    // Any other property's own id is added here without a duplicate check.
                    template.Columns.Add(property.Id);
                }
            }
        }

        /// <summary>
        /// Starts each sheet's column order from the order saved in PropertyColumnsOrderInSheets,
        /// if there is one, and then appends the upper-cased display names of workbook properties
        /// that are not listed yet. The structure and pipe sheets only take properties of their own
        /// type or of type Both.
        /// </summary>
        void AddColumnsOrderInTabToTemplate(TELBEZO.CIM.PipePlanner.Classes.PipePlannerTemplate template, WorkbookSheet sheet)
        {
            if (sheet == WorkbookSheet.Pipe)
            {
                if (PropertyColumnsOrderInSheets.Keys.Contains(WorkbookSheet.Pipe))
                {
                    template.ColumnsOrderInPipeTab = PropertyColumnsOrderInSheets[WorkbookSheet.Pipe];
                }
                var names = PropertiesAddedToWorkbook.Where(p => p.Type == TELBEZO.CIM.PipePlanner.Enums.NetworkType.Both
                || p.Type == TELBEZO.CIM.PipePlanner.Enums.NetworkType.Pipe).Select(p => p.DisplayName.ToUpper());
                // Upper-cased names are compared exactly with the stored entries here. On the All
                // sheet, both sides are upper-cased before they are compared.
                template.ColumnsOrderInPipeTab.AddRange(names.Where(name => !template.ColumnsOrderInPipeTab.Any(pName => pName == name)));
            }
            else if (sheet == WorkbookSheet.Structure)
            {
                if (PropertyColumnsOrderInSheets.Keys.Contains(WorkbookSheet.Structure))
                {
                    template.ColumnsOrderInStructureTab = PropertyColumnsOrderInSheets[WorkbookSheet.Structure];
                }
                var names = PropertiesAddedToWorkbook.Where(p => p.Type == TELBEZO.CIM.PipePlanner.Enums.NetworkType.Both
                || p.Type == TELBEZO.CIM.PipePlanner.Enums.NetworkType.Structure).Select(p => p.DisplayName.ToUpper());
                template.ColumnsOrderInStructureTab.AddRange(names.Where(name => !template.ColumnsOrderInStructureTab.Any(pName => pName == name)));
            }
            else if (sheet == WorkbookSheet.All)
            {
                if (PropertyColumnsOrderInSheets.Keys.Contains(WorkbookSheet.All))
                {
                    template.ColumnsOrderInAllTab = PropertyColumnsOrderInSheets[WorkbookSheet.All];
                }
                // Every workbook property counts for the All sheet, whatever its type, and
                // existing entries keep their positions ahead of the appended ones.
                template.ColumnsOrderInAllTab.AddRange(PropertiesAddedToWorkbook
                   .Where(p => !template.ColumnsOrderInAllTab.Any(name => name.ToUpper() == p.DisplayName.ToUpper()))
                   .Select(p => p.DisplayName.ToUpper()));
            }
        }

        /// <summary>
        /// A blank or whitespace path writes nothing. The gravity tab writes this view model's
        /// template and any other tab writes the pressure view model's template; both are built in
        /// non-session mode and serialized to JSON, and any existing file is overwritten.
        /// </summary>
        void SaveTemplateToFile(string filePath)
        {
            if (string.IsNullOrWhiteSpace(filePath))
            {
                return;
            }

            if (SelectedNetworkTabIndex == PipeNetworkType.Gravity)
            {
                var template = GetTemplateObject();
                File.WriteAllText(filePath, JsonConvert.SerializeObject(template));
            }
            else
            {
                var template = PressureNetworkEditUserControlViewModel.GetTemplateObject();
                File.WriteAllText(filePath, JsonConvert.SerializeObject(template));
            }
        }

        /// <summary>
        /// Stores the session template in the user settings and in the drawing. Exceptions are
        /// logged rather than shown or rethrown, so a failed save does not interrupt the caller.
        /// </summary>
        internal void SaveSession()
        {
            try
            {
                UserSettings.Default.PipePlannerSettings = GetTemplateObject(true);
                TELBEZO.CIM.PipePlanner.Classes.PipePlannerTemplate.StoreSettingsInDrawing(UserSettings.Default.PipePlannerSettings, DwgDocument);
            }
            catch (Exception e)
            {
                Commands.CivilAddIn.FileLogger.LogException(e);
            }
        }

        /// <summary>
        /// Restores the gravity settings first and then the nested pressure-network settings from
        /// the same stored object, with both in session mode; exceptions are logged only.
        /// </summary>
        internal void LoadPreviousSession()
        {
            try
            {
                LoadTemplateObject(UserSettings.Default.PipePlannerSettings, true);
                PressureNetworkEditUserControlViewModel.LoadTemplateObject(UserSettings.Default.PipePlannerSettings.PressureNetworkSettings, true);
            }
            catch (Exception e)
            {
                Commands.CivilAddIn.FileLogger.LogException(e);
            }
        }

        /// <summary>
        /// Applies a template or session object to the editor with the form disabled. The finally
        /// block finishes the progress display and re-enables the form on every path, including the
        /// early return when the settings are null and any exception, which is shown in an error
        /// dialog.
        /// </summary>
        void LoadTemplateObject(TELBEZO.CIM.PipePlanner.Classes.PipePlannerTemplate pipePlannerSettings, bool IsSession = false)
        {
            new TELBEZO.Wpf.Shared.ProgressEventArgs(isProgressing: true);
            IsFormEnable = false;
            try
            {
                if (pipePlannerSettings == null)
                {
                    return;
                }
                UpdateProgressState(value: -1, message: "Loading template..", message2: "Please wait...");
                // A session selects the networks whose ids were saved as selected, while a file
                // template selects every network that has parts in its Rows. In both modes,
                // networks that do not match keep their current selection.
                foreach (NetworkInfo pipeNetwork in PipeNetworks)
                {
                    if (IsSession)
                    {
                        if (pipePlannerSettings.SelectedPipeNetworks.Any(id => id == pipeNetwork.NetworkId))
                        {
                            pipeNetwork.IsSelected = true;
                        }
                    }
                    else
                    {
                        if (pipePlannerSettings.Rows.Any(r => r.NetworkId == pipeNetwork.NetworkId))
                        {
                            pipeNetwork.IsSelected = true;
                        }
                    }
                }

                if (!string.IsNullOrEmpty(pipePlannerSettings.SortColumn))
                {
                    _currentSortColumn = pipePlannerSettings.SortColumn;
                    _currentSortOrder = pipePlannerSettings.SortOrder;
                }

                if (!string.IsNullOrEmpty(pipePlannerSettings.PartsGridSortColumn))
                {
                    _currentPartsListSortColumn = pipePlannerSettings.PartsGridSortColumn;
                    _currentPartsListSortDirection = pipePlannerSettings.PartsGridSortOrder;
                }
                // Gives the sort direction only to the parts-grid column whose header text equals
                // the restored sort column and clears it on all other columns, so only one sort
                // arrow shows.
                foreach (var column in DataGridParts.Columns)
                {
                    if (column.Header.ToString() == _currentPartsListSortColumn)
                    {
                        column.SortDirection = _currentPartsListSortDirection;
                    }
                    else
                    {
                        column.SortDirection = null;
                    }
                }
                DataGridParts.Items.Refresh();

                UpdateProgressState(value: 55, message: $"Processing..", message2: "Please wait...");
                // Controls are refreshed with the newly selected networks before the template rows
                // and properties are loaded into the middle grid. The form is then disabled again
                // for the rest of the load.
                RefreshDataInAllControls(true);
                IsFormEnable = false;

                // Keeps only rows for custom parts or for networks present in this drawing, so
                // parts from networks that are not found are dropped rather than loaded.
                LoadTemplateRowsToMiddleGrid(pipePlannerSettings.Rows
                    .Where(r => r.NetworkId == CustomPartPipeNetworkId || PipeNetworks.Any(p => p.NetworkId == r.NetworkId)).ToList());
                LoadTemplatePropertyToMiddileGrid(pipePlannerSettings);
                SelectedSheetWritingOption = pipePlannerSettings.SelectedSheetWritingOption;

                // Sheet names and start cells are only overwritten when the template has a value,
                // so an older template without them keeps the current settings.
                if (!string.IsNullOrEmpty(pipePlannerSettings.StructureExportSheetName))
                {
                    StructureSheetName = pipePlannerSettings.StructureExportSheetName;
                }
                if (!string.IsNullOrEmpty(pipePlannerSettings.PipeExportSheetName))
                {
                    PipeSheetName = pipePlannerSettings.PipeExportSheetName;
                }
                if (!string.IsNullOrEmpty(pipePlannerSettings.StructureStartCell))
                {
                    StructureStartCell = pipePlannerSettings.StructureStartCell;
                }
                if (!string.IsNullOrEmpty(pipePlannerSettings.PipeStartCell))
                {
                    PipeStartCell = pipePlannerSettings.PipeStartCell;
                }

                //Options
                PartsGridVisibility = pipePlannerSettings.PartsGridVisibility;
                PropertiesGridVisibility = pipePlannerSettings.PropertiesGridVisibility;
                // Each grid counts as expanded exactly when its saved visibility is Visible. The
                // parts grid width is restored as a star share, and the properties grid column is
                // notified so its width is read again.
                IsPartsGridExpanded = pipePlannerSettings.PartsGridVisibility == Visibility.Visible;
                IsPropertiesGridExpanded = pipePlannerSettings.PropertiesGridVisibility == Visibility.Visible;
                PartsGridColumnDefinition = new GridLength(pipePlannerSettings.PartsGridWidth, GridUnitType.Star);
                RaisePropertyChanged(nameof(PropertiesGridColumnDefinition));

                ExcelExportFilePath = pipePlannerSettings.ExcelFileName;
                SelectedTabIndex = pipePlannerSettings.SelectedTabIndex;
                IsExportHeader = pipePlannerSettings.IsExportHeader;
                IsStructureOrPipeChecked = pipePlannerSettings.IsStructureOrPipeChecked;
                // Refresh work book
                if (IsSession && SelectedTabIndex == WorkbookSheet.All)
                {
                    RefreshWorkBook();
                }
                UpdateProgressState(value: 80, message: $"Add properties to middle grid..", message2: "Please wait...");
            }
            catch (Exception e)
            {
                ExceptionHandler.Show(e, "Error in loading template", WindowHandle);
            }
            finally
            {
                FinishProgress();
                IsFormEnable = true;
            }
        }

        /// <summary>
        /// Builds the path by joining the template folder and the name with a backslash. The
        /// default template name is used as it is, while any other name gets the template
        /// extension, and nothing is loaded when the folder or the file is missing.
        /// </summary>
        internal void LoadTemplateDataFromJsonFile(string templateFile)
        {
            string pathString = TemplateFolderPath + "\\" + templateFile;
            if (templateFile != Common.DefaultTemplateName)
            {
                pathString += Common.TemplateFileExtension;
            }
            if (Directory.Exists(TemplateFolderPath)
                && File.Exists(pathString))
            {
                using (StreamReader reader = new StreamReader(pathString))
                {
                    string json = reader.ReadToEnd();
                    // Exceptions from JSON deserialization land in this empty catch, so a corrupt
                    // file leaves the editor unchanged. Errors raised inside LoadTemplateObject
                    // are handled and shown there.
                    try
                    {
                        TELBEZO.CIM.PipePlanner.Classes.PipePlannerTemplate? pipePlannerSettings = JsonConvert.DeserializeObject<TELBEZO.CIM.PipePlanner.Classes.PipePlannerTemplate>(json);
                        LoadTemplateObject(pipePlannerSettings);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            // A null property name tells WPF bindings that every property may have changed, so all
            // bound controls read their values again after a load attempt.
            RaisePropertyChanged(null);
        }

        /// <summary>
        /// Handles the end of a spreadsheet cell edit while holding the workbook lock. The finally
        /// block releases the lock and clears the edit-mode flag on every path, including the early
        /// returns when there is no active cell or no property for its column.
        /// </summary>
        internal void HandleCellEndEdit(object sender, SpreadsheetGear.Windows.Controls.CellEndEditEventArgs e)
        {
            try
            {
                WbViewParts.GetLock();
                var activeCell = WbViewParts.ActiveCell;
                if (activeCell == null)
                {
                    return;
                }
                var property = activeCell.GetCellPropertyItem(WbViewParts, PropertiesAddedToWorkbook);
                if (property == null)
                {
                    return;
                }
                bool shouldApplyValue = true;
                // Boolean.TryParse accepts only "true" or "false", in any letter case and with
                // surrounding white space, so an entry like "yes" in a boolean column is rejected.
                if (property.DataType == AttributeDataType.BooleanAttribute)
                {
                    shouldApplyValue = Boolean.TryParse(e.Entry, out _);
                }
                if (!shouldApplyValue)
                {
                    // A rejected entry is replaced with the cell's current text, which leaves the
                    // cell as it was before the edit.
                    e.Entry = e.ActiveCell.Value != null ? e.ActiveCell.Value.ToString() : string.Empty;
                }
                // Nothing further happens when the entry equals the current value, so
                // re-confirming a cell neither reformats it nor marks the grid as edited.
                if (shouldApplyValue && e.Entry != Convert.ToString(e.ActiveCell.Value))
                {
                    // Row 0 is the header row. Editing it renames the property, and also the
                    // matching middle-table column when one exists, for example renaming the
                    // header "Depth" to "Cover" changes the DataTable column, Name and DisplayName
                    // to "Cover".
                    if (e.ActiveCell.Row == 0)
                    {
                        var column = _dtMiddleGrid.Columns[property.DisplayName];
                        if (column != null)
                        {
                            column.ColumnName = e.Entry;
                        }

                        property.Name = e.Entry;
                        property.DisplayName = e.Entry;
                        e.ActiveCell.Value = e.Entry;
                        Common.AddHeaderFormatting(e.ActiveCell);
                    }
                    else
                    {
                        // Data cells are formatted for the property and the entry is copied into
                        // the part's middle-table row, so the value survives when the grid is
                        // filtered or rebuilt.
                        Common.ApplyFormatting(e.ActiveCell, property, e.Entry);

                        var partItem = GetActiveCellPartItem(e.ActiveCell);
                        if (partItem != null)
                        {
                            var middileGridRow = _dtMiddleGrid.Rows.Find(partItem.NetworkPartId);
                            if (middileGridRow != null && _dtMiddleGrid.Columns.Contains(property.DisplayName))
                            {
                                middileGridRow[property.DisplayName] = e.Entry; //to reflet the value after filtering datagrid
                            }
                            // When property id 65 or 66 is edited, the header row is scanned from
                            // column 1 for "Control Sump By", and that column in the same row is
                            // set to Window for 65 or Invert for 66. The middle-table copy is
                            // updated too when that column exists there.
                            if (property.Id == 65 || property.Id == 66) // Control Sump By
                            {
                                string columnText = "Control Sump By";
                                for (int i = 1; i < WbViewParts.ActiveWorksheet.UsedRange.ColumnCount; i++)
                                {
                                    if (WbViewParts.ActiveWorksheet.Cells[0, i].Value.ToString() == columnText)
                                    {
                                        if (property.Id == 65)
                                        {
                                            WbViewParts.ActiveWorksheet.Cells[activeCell.Row, i].Value =
                                                StructureControlSumpType.Window.ToString();
                                            if(_dtMiddleGrid.Columns.Contains(columnText))
                                            {
                                                middileGridRow[columnText] = StructureControlSumpType.Window.ToString();
                                            }
                                        }
                                        else if (property.Id == 66)
                                        {
                                            WbViewParts.ActiveWorksheet.Cells[activeCell.Row, i].Value =
                                                StructureControlSumpType.Invert.ToString();
                                            if (_dtMiddleGrid.Columns.Contains(columnText))
                                            {
                                                middileGridRow[columnText] = StructureControlSumpType.Invert.ToString();
                                            }
                                        }
                                        // Stops at the first header match, so only one column is
                                        // written.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // Resizes the edited column to fit the new text and records that the middle
                    // grid holds user edits.
                    e.ActiveCell.EntireColumn.AutoFit();
                    _isMiddleGridEdited = true;
                }
            }
            finally
            {
                WbViewParts.ReleaseLock();
                IsSpreadsheetInCellEditMode = false;
            }
        }
    }
}
