/*
 * Saves and restores the pipe planner editor's state as a PipePlannerTemplate, written as JSON to
 * a file or stored in the drawing, and rebuilds custom rows and columns from saved cell values.
 * CreatePipePlannerObjBeforeSerialization builds the template. It calls AssignCellHeaders, which
 * runs UpdateCellHeaders once per sheet, then GetPipeRecordDbIndex for every part, then
 * GetCustomPropertyValues. SplitCustomCellValues reverses GetCustomPropertyValues, feeding the
 * flat value list back into dataTable and into the part and property lists that the save path
 * reads. PopulateTemplateCollection separately refreshes the list of template names offered for
 * loading.
 */
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

namespace TELBEZO.CIM.PipePlanner.ViewModels
{
    internal partial class ViewModelPipesEdit : CivilMainViewModelBase
    {
        #region DG Copy Clipboard methods

        /// <summary>
        /// Splits into two parts(PartsGrid and PropertiesGrid) the CustomCellValues using previously loaded parts
        /// for PartsGrid.
        /// </summary>
        /// <param name="CustomCellValues">The custom cell values.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SplitCustomCellValues(List<CustomCellValue> CustomCellValues)
        {
            // Each entry is applied in a fixed order: the row, then the part, then the column,
            // then the property, and finally the cell value. The value write at the end needs both
            // the row and the column to exist.
            foreach (CustomCellValue customCellValue in CustomCellValues)
            {
                // Rows.Find looks up the row by dataTable's primary key. A missing row is created
                // holding only its Id, so later values have a row to land in.
                DataRow row = dataTable.Rows.Find(customCellValue.RowId);
                if (row == null)
                {
                    row = dataTable.NewRow();
                    row[nameof(PropertyItem.Id)] = customCellValue.RowId;
                    dataTable.Rows.Add(row);
                }

                // Unknown part ids are registered as custom parts under network id 99999.
                // CreatePipePlannerObjBeforeSerialization then groups all such parts into a single
                // PipeNetworkRow.
                if (!GetAllValidPipeNetworkParts().Any(x => x.PipeNetworkPartId == customCellValue.RowId))
                {
                    GetAllValidPipeNetworkParts().Add(new PipeNetworkPart
                    {
                        PipeNetworkPartId = customCellValue.RowId,
                        IsCustomPart = true,
                        PipeNetworks = new PipeNetwork
                        {
                            PipeNetworkId = 99999L
                        },
                        Type = NetworkType.Both
                    });
                }

                // Columns.Add with only a name creates a string-typed column. The Contains check
                // keeps repeated column names from throwing a duplicate-column error.
                if (!dataTable.Columns.Contains(customCellValue.ColumnName))
                {
                    dataTable.Columns.Add(customCellValue.ColumnName);
                }

                // The new column is also registered as a PropertyItem with IsCustomProperty set
                // and a fresh id from GetNextCounter. GetCustomPropertyValues's first pass will
                // pick it up again on the next save.
                if (!GetPipeNetworkProperties().Any(x => x.Name == customCellValue.ColumnName))
                    GetPipeNetworkProperties().Add(new PropertyItem
                    {
                        Id = GetNextCounter(),
                        Name = customCellValue.ColumnName,
                        DisplayName = customCellValue.ColumnName,
                        IsCustomProperty = true,
                        Type = NetworkType.Both,
                        Group = new ExpandableGroupName() { Name = AttributeGroup.Custom }
                    });

                row[customCellValue.ColumnName] = customCellValue.Value;
            }
            // AcceptChanges commits the added rows and values, so they are marked Unchanged rather
            // than Added.
            dataTable.AcceptChanges();
        }
        #endregion
        #region PopulatesTemplatesFolder

        /// <summary>
        /// Lists the template files in the template folder and fills the Templatefiles collection with their names.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PopulateTemplateCollection()
        {
            var files = new List<string>();
            // If the folder does not exist, files stays empty and the collection ends up holding
            // only "None".
            if (Directory.Exists(TemplateFolderPath))
                files = (from file in Directory.GetFiles(TemplateFolderPath, "*" + GetJsonExtension()) select Path.GetFileNameWithoutExtension(file) into templatefileName where !string.IsNullOrEmpty(templatefileName) select templatefileName).ToList();
            // "None" is always entry 0, and the selection is reset to it after every refresh, so
            // no template is chosen by default.
            Templatefiles.Clear();
            Templatefiles.Add("None");
            files.ForEach(x => Templatefiles.Add(x));
            SelectedTemplateIndex = 0;
        }
        #endregion
        #region PplSettings

        /// <summary>
        /// getsRow index in the database (not display row index)
        /// </summary>
        /// <param name="id"></param>
        /// <returns>Returns DataBaseRow Index value</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int GetPipeRecordDbIndex(long id)
        {
            // The loop starts at row 1, so row 0 is never a match. A return value of 0 therefore
            // means the id was not found.
            int indexnumber = 0;
            try
            {
                // The lock is held for the whole scan, and the finally block releases it even if
                // reading a cell throws.
                GetStructuredSheetGear().GetLock();
                // The loop parses column 0 of rows 1 to RowCount - 1 as long and stops at the
                // first match. Empty or non-numeric cells fail TryParse and are skipped. Example:
                // id 42 stored in cell [3,0] returns 3.
                for (int i = 1; i < GetStructuredSheetGear().ActiveWorksheet.UsedRange.RowCount; i++)
                {
                    if (long.TryParse(Convert.ToString(GetStructuredSheetGear().ActiveWorksheet.Cells[i, 0].Value), out long sqNo) && id == sqNo)
                    {
                        indexnumber = i;
                        break;
                    }
                }
            }
            finally
            {
                GetStructuredSheetGear().ReleaseLock();
            }

            return indexnumber;
        }

        /// <summary>
        /// Saves the current pplSettings into specified file path.
        /// </summary>
        /// <param name="path">Path where you want to save pplSettings similar to savetemplate functionality.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StorePlannerData(string path)
        {

            // Only the empty string is skipped. Any other path is overwritten with the serialized
            // template.
            if (path != string.Empty)
            {
                var template = CreatePipePlannerObjBeforeSerialization();
                File.WriteAllText(path, JsonConvert.SerializeObject(template));
            }
        }
        #endregion
        #region PPLSettingsSaveOrLoad

        #region LoadOrSave from template

        /// <summary>
        /// Creates a PipePlannerTemplate object with all settings from the view filled in.
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private PipePlannerTemplate CreatePipePlannerObjBeforeSerialization(bool isvalidate = false)
        {
            var template = new PipePlannerTemplate();
            // Only StoreSettingsInCurrentDrawing passes true, so SelectedPipeNetworks is filled
            // only for settings kept in the drawing.
            if (isvalidate)
            {
                template.SelectedPipeNetworks = new List<long>();
                foreach (var network in PipeNetworks)
                {
                    if (network.IsSelected)
                    {
                        template.SelectedPipeNetworks.Add(network.PipeNetworkId);
                    }
                }
            }

            AssignCellHeaders(template);
            template.Rows = new List<PipeNetworkRow>();
            // Parts are grouped by their network id, with one WorkSheetRow per part. Example:
            // parts 1 and 2 in network 5 plus part 3 in network 7 give two PipeNetworkRows,
            // holding two rows and one row.
            foreach (PipeNetworkPart partItem in GetAllValidPipeNetworkParts())
            {
                PipeNetworkRow networkRow = template.Rows.FirstOrDefault(x => x.NetworkId == partItem.PipeNetworks.PipeNetworkId);
                if (networkRow == null)
                {
                    networkRow = new PipeNetworkRow { NetworkId = partItem.PipeNetworks.PipeNetworkId };
                    template.Rows.Add(networkRow);
                }
                if (networkRow.Rows == null)
                {
                    networkRow.Rows = new List<WorkSheetRow>();
                }

                // Each part triggers a full worksheet scan under the sheet lock, so the cost grows
                // with parts times rows. An index of 0 records that the part was not found on the
                // sheet.
                networkRow.Rows.Add(new WorkSheetRow
                {
                    id = partItem.PipeNetworkPartId,
                    index = GetPipeRecordDbIndex(partItem.PipeNetworkPartId)
                });
            }
            template.CustomCellValues = GetCustomPropertyValues();
            template.ExcelFileName = ExcelExportFilePath;
            // When the parts grid is collapsed, the stored width comes from _partGridLength
            // instead of the column definition.
            template.PartsGridWidth = IsPartsGridExpanded ? PartsGridColumnDefinition.Value : _partGridLength.Value;
            template.PartsGridVisibility = PartsGridVisibility;
            template.PropertiesGridVisibility = PropertiesGridVisibility;
            template.StructureExportSheetName = StructureSheetName;
            template.PipeExportSheetName = PipeSheetName;
            template.StructureStartCell = StructureStartCell;
            template.PipeStartCell = PipeStartCell;
            // If no sort column is set, SortColumn and SortOrder keep their default values in the
            // template.
            if (!string.IsNullOrEmpty(_sortColumn))
            {
                template.SortColumn = _sortColumn;
                template.SortOrder = _sortOrder;
            }
            template.PartsGridSortColumn = _partsGridSortColumn;
            template.PartsGridSortOrder = _partGridSortDirection;
            template.SelectedSheetWritingOption = SelectedSheetWritingOption;
            template.IsExportHeader = IsExportHeader;
            template.IsStructureOrPipeChecked = IsStructureOrPipeChecked;
            template.SelectedTabIndex = SelectedTabIndex;
            // Every template build also logs the selected tab as a side effect.
            LogTabSelection(SelectedTabIndex);
            return template;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<CustomCellValue> GetCustomPropertyValues()
        {

            List<CustomCellValue> customCellValue = new List<CustomCellValue>();
            foreach (PropertyItem property in GetPipeNetworkProperties())
            {
                // First pass: for every custom property that has a column, collect its non-empty
                // cells from all rows.
                if (property.IsCustomProperty && dataTable.Columns.Contains(property.Name))
                {
                    for (int i = 0; i < dataTable.Rows.Count; i++)
                    {
                        object cellValue = dataTable.Rows[i][property.Name];
                        // DBNull.ToString() returns an empty string, so empty database cells are
                        // skipped. long.Parse throws if a row's Id is not numeric.
                        if (cellValue != null && !string.IsNullOrEmpty(cellValue.ToString()))
                            customCellValue.Add(new CustomCellValue
                            {
                                ColumnName = property.Name,
                                RowId = long.Parse(dataTable.Rows[i][nameof(PropertyItem.Id)].ToString()),
                                Value = cellValue.ToString()
                            });
                    }
                }
            }

            // Second pass: for custom parts, every non-empty column is collected. A custom
            // column's cell on a custom part is therefore emitted by both passes, and
            // SplitCustomCellValues writes the same value to the same cell twice.
            foreach (PipeNetworkPart part in GetAllValidPipeNetworkParts())
            {
                if (part.IsCustomPart)
                {
                    DataRow row = dataTable.Rows.Find(part.PipeNetworkPartId);
                    if (row != null)
                    {
                        for (int i = 1; i < dataTable.Columns.Count; i++)//First column is always Id.
                        {
                            if (row[i] != null && !string.IsNullOrEmpty(row[i].ToString()))
                                customCellValue.Add(new CustomCellValue
                                {
                                    ColumnName = dataTable.Columns[i].ColumnName,
                                    RowId = long.Parse(row[nameof(PropertyItem.Id)].ToString()),
                                    Value = row[i].ToString()
                                });
                        }
                    }
                }
            }
            return customCellValue;
        }

        /// <summary>
        /// Assign cell headers as per the specified name in the file and adds to template
        /// </summary>
        /// <param name="template"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AssignCellHeaders(PipePlannerTemplate template)
        {
            // Part attributes are loaded first because the lookups below map property names to
            // attribute ids through GetAllPartAttributes.
            LoadPartAttributes();
            UpdateCellHeaders(template, WorkbookSheet.All);
            UpdateCellHeaders(template, WorkbookSheet.Structure);
            UpdateCellHeaders(template, WorkbookSheet.Pipe);
            // Columns holds attribute or property ids in property order. Some groups collapse
            // several properties into a single id.
            template.Columns = new List<int>();
            bool moreInfoFlag = false;
            using (List<PropertyItem>.Enumerator enumerator = GetPipeNetworkProperties().GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var property = enumerator.Current;
                    // All calculated-field properties share the single MORE_INFO attribute, and
                    // moreInfoFlag makes sure its id is added only once.
                    if (property.Group.ToString().Contains(AttributeGroup.Calculated_Fields.ReplaceUnderScoreToBlank()))
                    {
                        if (!moreInfoFlag)
                        {
                            template.Columns.Add(GetAllPartAttributes().FirstOrDefault(x => x.PartAttributeCode == MORE_INFO).Id);
                            moreInfoFlag = true;
                        }
                    }
                    else if (property.Group.ToString().Contains(AttributeGroup.Pipe_In.ReplaceUnderScoreToBlank()) || property.Group.ToString().Contains(AttributeGroup.Pipe_Out.ReplaceUnderScoreToBlank()))
                    {
                        // The trailing IN or OUT is stripped so paired properties map to one
                        // attribute. Example: "Slope IN" and "Slope OUT" both become "Slope", and
                        // only the first adds its id.
                        var propName = Regex.Replace(property.Name, "(IN|OUT)$", "").Trim();
                        var colId = GetAllPartAttributes().FirstOrDefault(x => x.PartAttributeCode == propName)?.Id;
                        if (colId != null && !template.Columns.Any(x => x == colId))
                        {
                            template.Columns.Add(colId.Value);
                        }
                    }
                    else if (property.Group.ToString().Contains(AttributeGroup.Catchment.ToString()))
                    {
                        // Catchment properties are matched by their full name and deduplicated the
                        // same way.
                        var colId = GetAllPartAttributes().FirstOrDefault(x => x.PartAttributeCode == property.Name)?.Id;
                        if (colId != null && !template.Columns.Any(x => x == colId))
                        {
                            template.Columns.Add(colId.Value);
                        }
                    }
                    else
                    {
                        // Properties in any other group add their own id without a duplicate
                        // check.
                        template.Columns.Add(property.Id);
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateCellHeaders(PipePlannerTemplate template, WorkbookSheet templateTabName)
        {
            // For each tab, the saved column order from GetSheetColumns comes first. Names from
            // that tab's groups that are not already listed are appended after it, in property
            // order.
            if (templateTabName == WorkbookSheet.Pipe)
            {
                if (GetSheetColumns().Keys.Contains(Enums.WorkbookSheet.Pipe))
                    template.ColumnsOrderInPipeTab = GetSheetColumns()[Enums.WorkbookSheet.Pipe];

                // The Pipe tab collects the Pipe Out, Pipe In and Common groups. The Structure
                // branch below uses Structure, Covers and Common instead.
                var temp = GetPipeNetworkProperties().Where(c =>
                  c.Group.ToString().Contains(Classes.Extensions.ReplaceUnderScoreToBlank(AttributeGroup.Pipe_Out)) ||
                  c.Group.ToString().Contains(Classes.Extensions.ReplaceUnderScoreToBlank(AttributeGroup.Pipe_In))
                   || c.Group.ToString().Contains(Classes.Extensions.ReplaceUnderScoreToBlank(AttributeGroup.Common)))
                    .Select(x => x.Name);
                template.ColumnsOrderInPipeTab.AddRange(temp.Where(x => !template.ColumnsOrderInPipeTab.Contains(x)));

            }
            else if (templateTabName == WorkbookSheet.Structure)
            {
                if (GetSheetColumns().Keys.Contains(Enums.WorkbookSheet.Structure))
                    template.ColumnsOrderInStructureTab = GetSheetColumns()[Enums.WorkbookSheet.Structure];

                var temp = GetPipeNetworkProperties().Where(c =>
                  c.Group.ToString().Contains(Classes.Extensions.ReplaceUnderScoreToBlank(AttributeGroup.Structure)) ||
                  c.Group.ToString().Contains(Classes.Extensions.ReplaceUnderScoreToBlank(AttributeGroup.Covers))
                 || c.Group.ToString().Contains(Classes.Extensions.ReplaceUnderScoreToBlank(AttributeGroup.Common)))
                    .Select(x => x.Name);
                template.ColumnsOrderInStructureTab.AddRange(temp.Where(x => !template.ColumnsOrderInStructureTab.Contains(x)));
            }
            else if (templateTabName == WorkbookSheet.All)
            {
                if (GetSheetColumns().Keys.Contains(Enums.WorkbookSheet.All))
                    template.ColumnsOrderInAllTab = GetSheetColumns()[Enums.WorkbookSheet.All];
                // As with the other tabs, names already in the saved All order are not added
                // again.
                template.ColumnsOrderInAllTab.AddRange(GetPipeNetworkProperties().Where(c => c.IsCustomProperty ? false : true).Select(x => x.Name).Where(x => !template.ColumnsOrderInAllTab.Contains(x)));
            }
        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StoreSettingsInCurrentDrawing()
        {
            try
            {
                // The settings are cached in UserSettings first and then written into the active
                // document. LoadSettingsFromCurrentDrawing reads back this cached object.
                UserSettings.Default.PipePlannerSettings = CreatePipePlannerObjBeforeSerialization(true);
                PipePlannerTemplate.StoreSettingsInDrawing(UserSettings.Default.PipePlannerSettings, GetDocument());
            }
            catch (Exception)
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadSettingsFromCurrentDrawing()
        {
            try
            {
                // Loads from the object cached in UserSettings.Default rather than reading the
                // document directly. Exceptions are discarded here as well.
                LoadSpecificTemplate(UserSettings.Default.PipePlannerSettings, true);
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
