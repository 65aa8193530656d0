using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Controls;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;

namespace TELBEZO.CIM.PipePlanner.ViewModels
{
    /// <summary>
    /// The parts of the edit window: reading them from the networks into the parts grid and the sheet, writing the
    /// sheet's edits back to the drawing, the property groups, the templates and the window's calls (written: no piece
    /// holds them).
    /// </summary>
    internal partial class ViewModelPipesEdit
    {
        #region Networks and parts

        /// <summary>Shows the parts of the networks ticked in the window.</summary>
        private void PipeNetworkSelectionChangedAction(object parameter) => LoadPipeNetworkParts(false);

        /// <summary>Shows the parts of the ticked networks, reading the drawing's parts again when asked.</summary>
        private void LoadPipeNetworkParts(bool readDrawingAgain)
        {
            if (readDrawingAgain)
                GetAllParts().Clear();
            LoadNetworkParts(GetProductNetworks());
        }

        /// <summary>Fills the parts grid with the parts of the networks, in the grid's order.</summary>
        private void LoadNetworkParts(List<PipeNetwork> networks)
        {
            BindWorkbooks(networks);
            _loadedNetworks.Clear();
            _loadedNetworks.AddRange(networks);
            OrderWorkbook();
            IsNetworkSelected = networks.Count > 0;
        }

        /// <summary>Reads the drawing's networks again: new ones are added, gone ones removed, the ticks kept.</summary>
        private void RefreshPipeNetworks()
        {
            var networks = PipeNetworkUtility.GetNetworks(GetCivilDocument(), GetDocument()) ?? new List<PipeNetwork>();
            PipeNetworks.Where(n => !networks.Any(d => d.PipeNetworkId == n.PipeNetworkId)).ToList().ForEach(n => PipeNetworks.Remove(n));
            networks.Where(d => !PipeNetworks.Any(n => n.PipeNetworkId == d.PipeNetworkId)).ToList().ForEach(PipeNetworks.Add);
        }

        private void AddPartsToCurrentPipeNetwork(List<PipeNetworkPart> parts)
        {
            if (parts != null)
                GetAllParts().AddRange(parts.Where(p => !GetAllParts().Any(a => a.PipeNetworkPartId == p.PipeNetworkPartId)));
        }

        /// <summary>Shows the networks' parts again and reads the sheet's values again.</summary>
        private void FillCurrentProperties(List<PipeNetwork> networks)
        {
            LoadNetworkParts(networks);
            GetWorkbookView().WithLock(() => PopulateWorksheet(true));
        }

        /// <summary>The sheet's parts as the drawing holds them now.</summary>
        private List<PipeNetworkPart> LoadPartsFromCad() =>
            PipeNetworkUtility.GetAllNetworkParts(GetCivilDocument(), GetDocument())
                .Where(p => _sheetParts.Any(s => s.PipeNetworkPartId == p.PipeNetworkPartId)).ToList();

        /// <summary>Orders the sheet's parts as given (custom rows last) and keeps the order in the drawing's settings.</summary>
        private void UpdateC3DParts(List<PipeNetworkPart> parts)
        {
            var order = parts.Select(p => p.PipeNetworkPartId).ToList();
            var ordered = _sheetParts.OrderBy(p => order.Contains(p.PipeNetworkPartId) ? order.IndexOf(p.PipeNetworkPartId) : int.MaxValue).ToList();
            _sheetParts.Clear();
            _sheetParts.AddRange(ordered);
            StoreSettingsInCurrentDrawing();
        }

        /// <summary>Puts the parts in the sheet (those not in it yet), reading their values from the drawing.</summary>
        public void GetParts(List<PipeNetworkPart> parts, bool isInstalledPipes)
        {
            var newParts = parts.Where(p => !_sheetParts.Any(s => s.PipeNetworkPartId == p.PipeNetworkPartId)).ToList();
            if (newParts.Count == 0)
                return;
            SetWorkBook(newParts, isInstalledPipes);
            UpdateVisibleColumns();
        }

        private void AddPartsFromGridToPipeNetwork(List<PipeNetworkPart> parts, bool isInstalledPipes) => GetParts(parts, isInstalledPipes);

        /// <summary>Takes the parts out of the sheet: their rows (when asked), their table rows and their queued exports.</summary>
        private void DeletePipes(List<PipeNetworkPart> parts, bool removeRows)
        {
            GetWorkbookView().WithLock(() =>
            {
                foreach (var part in parts)
                {
                    for (int row = ActiveWorksheet.UsedRange.RowCount - 1; removeRows && row > 0; row--)
                    {
                        if (Convert.ToString(ActiveWorksheet.Cells[row, 0].Value) == part.PipeNetworkPartId.ToString())
                            ActiveWorksheet.Cells[row, 0].EntireRow.Delete();
                    }
                    _sheetParts.RemoveAll(p => p.PipeNetworkPartId == part.PipeNetworkPartId);
                    var dataRow = _partsTable.Rows.Find(part.PipeNetworkPartId);
                    if (dataRow != null)
                        _partsTable.Rows.Remove(dataRow);
                    RemovePipe(part);
                }
                _partsTable.AcceptChanges();
            });
            IsOkButtonEnabled = HasData();
            IsApplyButtonEnabled = IsOkButtonEnabled;
            IsExportButtonEnabled = IsOkButtonEnabled;
        }

        /// <summary>Takes the parts of the selected rows (or all parts) out of the sheet.</summary>
        public void RemoveParts(bool selectedOnly) => DeletePipes(selectedOnly ? GetPartsOfSelectedRows() : _sheetParts.ToList(), true);

        private List<PipeNetworkPart> GetPartsOfSelectedRows()
        {
            var selection = GetWorkbookView().RangeSelection;
            return selection == null ? new List<PipeNetworkPart>() :
                Enumerable.Range(selection.Row, selection.RowCount).Select(GetPartFromRow).Where(p => p != null).ToList();
        }

        /// <summary>Adds an empty custom row above or below the selection.</summary>
        private void InsertNewPipe(bool isAbove) => InsertRows(isAbove);

        /// <summary>Reads the rows of the range (their part ids) into the sheet's parts, reading their values when asked.</summary>
        private void ReloadData(IRange range, bool readValues)
        {
            for (int row = 1; row < range.RowCount; row++)
            {
                var id = Convert.ToString(ActiveWorksheet.Cells[row, 0].Value);
                var part = GetAllParts().FirstOrDefault(p => p.PipeNetworkPartId.ToString() == id);
                if (part != null && !_sheetParts.Contains(part))
                    _sheetParts.Add(part);
            }
            if (readValues)
                PopulateTables(_sheetProperties, _sheetParts.Where(IsPartIn3DModel).ToList());
        }

        /// <summary>Selects every part of the parts grid, or none.</summary>
        private void SelectUnSelectPipe(bool isSelect)
        {
            if (isSelect)
                GetDataGrid()?.SelectAll();
            else
                GetDataGrid()?.UnselectAll();
            SelectedPipeNetworkElements = isSelect ? PipeNetworkElements.ToList() : new List<PipeNetworkPart>();
        }

        /// <summary>Moves the parts of the selected rows by two points picked in the drawing.</summary>
        private void MoveObject(Point3d? basePoint, bool readValuesAfter)
        {
            var document = GetActiveDocument();
            PickPoints.Clear();
            if (basePoint == null)
            {
                var first = document.Editor.GetPoint("\nBase point: ");
                if (first.Status != PromptStatus.OK)
                    return;
                basePoint = first.Value;
            }
            PickPoints.Add(basePoint.Value);
            var second = document.Editor.GetPoint("\nSecond point: ");
            if (second.Status != PromptStatus.OK)
                return;
            PickPoints.Add(second.Value);
            var displacement = Matrix3d.Displacement(PickPoints[0].GetVectorTo(PickPoints[1]));
            var parts = GetPartsOfSelectedRows().Where(IsPartIn3DModel).ToList();
            using (document.LockDocument())
            using (var transaction = document.Database.TransactionManager.StartTransaction())
            {
                foreach (var part in parts)
                {
                    (PipeNetworkUtility.GetDbObjectFromHandleWriteMode(part.PipeNetworkPartId, document, transaction) as Entity)?.TransformBy(displacement);
                }
                transaction.Commit();
            }
            if (readValuesAfter)
                RefreshWorksheets(true);
        }

        private bool PredicateNetwork(PipeNetworkPart p) => PredicatePipe(p) || PredicateStructure(p);

        private void CommandRenamePipes(object sender, RoutedEventArgs e) => RenameParts(PredicatePipe);

        private void CommandRenameManholes(object sender, RoutedEventArgs e) => RenameParts(PredicateStructure);

        private void CommandRenameNetwork(object sender, RoutedEventArgs e) => RenameParts(PredicateNetwork);

        /// <summary>Numbers the sheet's parts that may be renamed ("Pipe 1", "Structure 1", ...), in the sheet's order; the drawing takes the names when the sheet is applied.</summary>
        private void RenameParts(Func<PipeNetworkPart, bool> canRename)
        {
            var counters = new Dictionary<NetworkType, int>();
            GetWorkbookView().WithLock(() =>
            {
                var nameColumn = FindHeaderCell(ActiveWorksheet, HeaderNumber);
                foreach (var part in _sheetParts.Where(p => !p.IsCustomPart && canRename(p)).ToList())
                {
                    counters[part.Type] = counters.TryGetValue(part.Type, out int n) ? n + 1 : 1;
                    part.Renaming = part;
                    var name = part.Type + " " + counters[part.Type].ToString(CultureInfo.InvariantCulture);
                    var row = Enumerable.Range(1, ActiveWorksheet.UsedRange.RowCount - 1).FirstOrDefault(r => GetPartFromRow(r) == part);
                    if (nameColumn != null && row > 0)
                        SetCellFromUser(row, nameColumn.Column, name);
                }
            });
        }

        /// <summary>Orders the sheet by the parts' type and name.</summary>
        private void CategorisePart(object sender, RoutedEventArgs e)
        {
            var ordered = _sheetParts.OrderBy(p => p.Type).ThenBy(p => p.Name).ToList();
            _sheetParts.Clear();
            _sheetParts.AddRange(ordered);
            GetWorkbookView().WithLock(() => PopulateWorksheet(false));
        }

        private void ClearFiltersCommand(object sender, RoutedEventArgs e)
        {
            _filterText = string.Empty;
            _isFiltered = false;
            OrderWorkbook();
        }

        private void ClearSelectedManholes(object sender, RoutedEventArgs e) => DeletePipes(GetPartsOfSelectedRows().Where(p => p.IsStructure).ToList(), true);

        /// <summary>Drops the sheet's edits: the values are read from the drawing again.</summary>
        private void CommandCancelEdits(object sender, RoutedEventArgs e) => RefreshWorksheets(false);

        private void CivilMainViewModel_SaveRequested(object sender, RoutedEventArgs e) => StoreSettingsInCurrentDrawing();

        private void CloseWindow(object sender, RoutedEventArgs e) => Window.Close();

        /// <summary>Empties the sheet (keeping the settings in the drawing first when asked).</summary>
        private void CloseWorkbook(bool keepSettings)
        {
            if (keepSettings)
                StoreSettingsInCurrentDrawing();
            GetWorkbookView().WithLock(() => ActiveWorksheet.Cells.Clear());
            _sheetParts.Clear();
        }

        #endregion

        #region Values

        /// <summary>The parts' values of the properties, read from the drawing (custom rows have none).</summary>
        private List<AttributeValue> GetAttributeValues(List<PropertyItem> propertyItems, List<PipeNetworkPart> parts) =>
            AttributeUtility.GetAttributeValues(parts.Where(IsPartIn3DModel).ToList(),
                GetPartAttributes().Where(a => propertyItems.Any(p => p.Id == a.Id)).ToList(), GetActiveDocument());

        private List<AttributeValue> GetParts(List<PipeNetworkPart> parts, List<PropertyItem> propertyItems) => GetAttributeValues(propertyItems, parts);

        private List<AttributeValue> GetAttributes(List<PipeNetworkPart> parts, List<PropertyItem> propertyItems) => GetAttributeValues(propertyItems, parts);

        private List<AttributeValue> QueryPartAttributeValuesForPipeNetworkParts(List<PipeNetworkPart> parts, List<PropertyItem> propertyItems) => GetAttributeValues(propertyItems, parts);

        private void FillPipeNetworkPartAttributes(List<PropertyItem> propertyItems, List<PipeNetworkPart> parts) => PopulateTables(propertyItems, parts);

        /// <summary>Adds rows for the parts below the sheet's rows.</summary>
        private void AddExportTableRows(List<PipeNetworkPart> parts)
        {
            foreach (var part in parts)
            {
                AddToDataTable(part);
                AddRow(ActiveWorksheet, ActiveWorksheet.UsedRange.RowCount, part);
            }
        }

        /// <summary>Reads the sheet's values from the drawing again after values were written to it.</summary>
        private void AddUpdateStructuresToDB(bool valuesWritten)
        {
            if (valuesWritten)
                PopulateTables(_sheetProperties, _sheetParts.Where(IsPartIn3DModel).ToList());
        }

        /// <summary>Reads the sheet's values again before an export.</summary>
        private void UpdateExportParts() => PopulateTables(_sheetProperties, _sheetParts.Where(IsPartIn3DModel).ToList());

        /// <summary>
        /// Writes the sheet's editable values that differ from the drawing's into the parts (one transaction), then
        /// closes the window or reads the sheet again.
        /// </summary>
        private void ApplyWorkbookChanges(bool closeWindow)
        {
            EndWorksheetEdit();
            var document = GetActiveDocument();
            using (document.LockDocument())
            using (var transaction = document.Database.TransactionManager.StartTransaction())
            {
                GetWorkbookView().WithLock(() =>
                {
                    for (int row = 1; row < ActiveWorksheet.UsedRange.RowCount; row++)
                    {
                        var part = GetPartFromRow(row);
                        if (part == null || !IsPartIn3DModel(part))
                            continue;
                        var dbObject = PipeNetworkUtility.GetDbObjectFromHandleWriteMode(part.PipeNetworkPartId, document, transaction);
                        for (int column = 1; column < ActiveWorksheet.UsedRange.ColumnCount; column++)
                        {
                            var propertyItem = GetPropertyFromColumn(column);
                            var attribute = propertyItem == null || propertyItem.IsReadOnly || propertyItem.IsCustomProperty ? null
                                : GetPartAttributes().FirstOrDefault(a => a.Id == propertyItem.Id && (a.NetworkType == NetworkType.Both || a.NetworkType == part.Type));
                            if (attribute == null)
                                continue;
                            var value = Convert.ToString(ActiveWorksheet.Cells[row, column].Value, CultureInfo.InvariantCulture);
                            if (!IsSameValue(value, AttributeUtility.GetAttributeValue(attribute, dbObject, transaction, document)))
                                AttributeUtility.SetAttributeValue(dbObject, GetCivilDocument(), document, transaction, attribute, value);
                        }
                    }
                });
                transaction.Commit();
            }
            _hasUnappliedEdits = false;
            if (closeWindow)
                Window.Close();
            else
                RefreshWorksheets(false);
        }

        /// <summary>Equal texts, or numbers equal to the drawing's precision.</summary>
        private static bool IsSameValue(string sheetValue, string drawingValue)
        {
            if (string.Equals(sheetValue ?? string.Empty, drawingValue ?? string.Empty))
                return true;
            return double.TryParse(sheetValue, NumberStyles.Float, CultureInfo.InvariantCulture, out double a)
                && double.TryParse(drawingValue, NumberStyles.Float, CultureInfo.InvariantCulture, out double b)
                && Math.Abs(a - b) < Math.Pow(10, -Math.Max(Extensions.GetPrecisionCount(), 1)) / 2;
        }

        /// <summary>Pastes the clipboard into a numeric column (the sheet's own paste keeps the text as it is).</summary>
        private bool ReloadPastedData()
        {
            PasteClipboard();
            return true;
        }

        #endregion

        #region Properties and their groups

        /// <summary>Adds the properties the user picked to the sheet as columns.</summary>
        public void GetProperties(List<PropertyItem> propertyItems) => GetWorkbookView().WithLock(() => InsertPropertyItems(propertyItems.Where(IsOnSelectedTab).ToList()));

        /// <summary>The groups of the properties, one each.</summary>
        private List<ExpandableGroupName> GetExpandableGroups() =>
            GetPropertyItems().Where(IsOnSelectedTab).Select(p => p.Group).Where(g => g != null)
                .GroupBy(g => g.ToString()).Select(g => g.First()).ToList();

        private void AddPropertyGroupExpanderState(List<PropertyGroupExpanderState> states, PropertyItem propertyItem)
        {
            if (propertyItem.Group?.IsExpanded != null && !states.Any(s => s.Name == propertyItem.Group.ToString()))
                new ExpanderStateCollector { propertyGroupExpanderState = states }.AddExpanderState(propertyItem);
        }

        private List<PropertyGroupExpanderState> GetPropertyGroupExpanderState() => getPropertyGroupExpanderState();

        /// <summary>Expands or collapses the property grid's groups as stored.</summary>
        private void ApplyPropertyGroupExpanderState(List<PropertyGroupExpanderState> states)
        {
            if (states == null || PropertyItemList == null)
                return;
            foreach (var propertyItem in PropertyItemList.ToList())
            {
                var state = states.FirstOrDefault(s => s.Name == propertyItem.Group?.ToString());
                if (state != null)
                    propertyItem.Group.IsExpanded = state.IsExpanded;
            }
        }

        private void SetPropertyGroupExpanderState(List<PropertyGroupExpanderState> states) => ApplyPropertyGroupExpanderState(states);

        /// <summary>Reads the attributes again, keeping those added while the window is open.</summary>
        private void LoadPartAttributes()
        {
            var attributes = AttributeUtility.GetPartAttributes(GetCivilDocument(), GetDocument());
            attributes.AddRange(GetPartAttributes().Where(a => a.IsDynamicAttribute && !attributes.Any(b => b.Id == a.Id)));
            GetPartAttributes().Clear();
            GetPartAttributes().AddRange(attributes);
        }

        /// <summary>Gives the attributes the names and read-only states of their properties.</summary>
        private void UpdatePartAttributes(List<PropertyItem> propertyItems)
        {
            foreach (var propertyItem in propertyItems)
            {
                var attribute = GetPartAttributes().FirstOrDefault(a => a.Id == propertyItem.Id);
                if (attribute != null)
                {
                    attribute.DisplayName = propertyItem.DisplayName;
                    attribute.IsReadOnly = propertyItem.IsReadOnly;
                }
            }
        }

        /// <summary>Drops the custom properties that left the sheet.</summary>
        private void RefreshCustomPropertiesFromPipeNetworkEditor(ref List<PropertyItem> propertyItems) =>
            propertyItems = propertyItems.Where(p => !p.IsCustomProperty || _sheetProperties.Contains(p)).ToList();

        /// <summary>Reads the catalog (part data) properties' values again.</summary>
        private void RefreshCatalogPropertiesFromPipeNetworkEditor(ref List<PropertyItem> propertyItems) =>
            PopulateTables(propertyItems.Where(IsCatalogProperty).ToList(), _sheetParts.Where(IsPartIn3DModel).ToList());

        /// <summary>Reads the other properties' values again.</summary>
        private void RefreshSystemPropertiesFromPipeNetworkEditor(ref List<PropertyItem> propertyItems) =>
            PopulateTables(propertyItems.Where(p => !p.IsCustomProperty && !IsCatalogProperty(p)).ToList(), _sheetParts.Where(IsPartIn3DModel).ToList());

        private static bool IsCatalogProperty(PropertyItem p) => p.CategoryName.Contains(AttributeGroup.PartData.ToString());

        /// <summary>A template's properties as the window holds them.</summary>
        private void UpdatePartProperties(ref List<PropertyItem> propertyItems) =>
            propertyItems = propertyItems.Select(p => GetPropertyItems().FirstOrDefault(e => e.Id == p.Id && e.Name == p.Name) ?? p).ToList();

        /// <summary>Puts the calculated fields of the sheet's pipes in place of a template's calculated-field column.</summary>
        private void UpdateMultiSelectCalculatedFields(ref List<PropertyItem> propertyItems)
        {
            if (propertyItems.RemoveAll(p => p.Name == Common.CALCULATED_FIELD) == 0)
                return;
            var pipes = _sheetParts.Where(p => p.IsPipe && IsPartIn3DModel(p)).ToList();
            if (pipes.Count == 0 || GetPartAttributes().Count == 0)
                return;
            foreach (var attribute in PartAttribute.GetCalculatedAttributes(pipes, GetDocument(), GetPartAttributes().Max(a => a.Id), GetPartAttributes()))
            {
                if (!GetPartAttributes().Any(a => a.Id == attribute.Id))
                    GetPartAttributes().Add(attribute);
                var propertyItem = GetPropertyItems().FirstOrDefault(p => p.Id == attribute.Id) ?? attribute.ToPropertyItem();
                if (!GetPropertyItems().Contains(propertyItem))
                    GetPropertyItems().Add(propertyItem);
                propertyItems.Add(propertyItem);
            }
        }

        /// <summary>Drops the template's properties that no attribute of this drawing has (custom ones stay).</summary>
        private void UpdateRemoveableColumns(ref List<PropertyItem> propertyItems) =>
            propertyItems = propertyItems.Where(p => p.IsCustomProperty || GetPartAttributes().Any(a => a.Id == p.Id)).ToList();

        /// <summary>Makes the template's properties the sheet's columns and writes the sheet again.</summary>
        private void UpdateRemoveableColumnsInHeirarchyWise(List<PropertyItem> propertyItems)
        {
            _sheetProperties.Clear();
            _sheetProperties.AddRange(propertyItems);
            UpdateVisibleColumns();
            ResetWorksheet();
        }

        private void AddAttribute(PartAttribute attribute)
        {
            StructurePropertiesForDataGrid(attribute);
            (attribute.NetworkType == NetworkType.Structure ? _structureAttributes : _pipeAttributes).Add(attribute);
        }

        private void AddReadOnlyAttribute(PartAttribute attribute) => AddAttribute(attribute);
        private void AddStructurePropertiesAttribute(PartAttribute attribute) => AddAttribute(attribute);
        private void AddStructureWaterQualityAttribute(PartAttribute attribute) => AddAttribute(attribute);
        private void AddStructurePartSizingAttribute(PartAttribute attribute) => AddAttribute(attribute);
        private void AddStructureConstructionAttribute(PartAttribute attribute) => AddAttribute(attribute);
        private void AddStructureHydraulicsAttribute(PartAttribute attribute) => AddAttribute(attribute);
        private void AddPipePropertiesAttribute(PartAttribute attribute) => AddAttribute(attribute);
        private void AddPipeWaterQualityAttribute(PartAttribute attribute) => AddAttribute(attribute);
        private void AddPipePartSizingAttribute(PartAttribute attribute) => AddAttribute(attribute);
        private void AddPipeConstructionAttribute(PartAttribute attribute) => AddAttribute(attribute);
        private void AddPipeHydraulicsAttribute(PartAttribute attribute) => AddAttribute(attribute);
        private void AddHydraulicAndQuantitiesAttribute(PartAttribute attribute) => AddAttribute(attribute);
        private void AddUserDefinedAttribute(PartAttribute attribute) => AddAttribute(attribute);

        #endregion

        #region Settings and templates

        public void GetTemplateFiles() => PopulateTemplateCollection();
        private void LoadTemplateFiles() => PopulateTemplateCollection();
        private void Initilize() => PopulateTemplateCollection();

        public void LoadSavedSettingsTemplate(string templateName)
        {
            LoadTemplateFromFile(templateName);
            UserSettings.Default.CurrentTemplate = templateName;
        }

        private void ApplyTemplateRows(List<PipeNetworkRow> rows) => CreateDataTable(rows);

        private void ApplyTemplateSettings(PipePlannerTemplate template) => CreateTemplate(template);

        private void LoadSpecificTemplate(PipePlannerTemplate template, bool loadAsPreset) => LoadTemplate(template, loadAsPreset);

        /// <summary>Gives the sheet the columns of the settings kept in the drawing.</summary>
        private void LoadTemplateColumns()
        {
            if (UserSettings.Default.PipePlannerSettings != null)
                CreateTemplate(UserSettings.Default.PipePlannerSettings);
        }

        private void SaveAllTheChanges(string path) => StorePlannerData(path);

        private void SetCurrentFileExistingCalculatedFormulaeDTO(List<CustomCellValue> customCellValues) => SplitCustomCellValues(customCellValues ?? new List<CustomCellValue>());

        /// <summary>Keeps the sheet's column order (its headers) for the current tab.</summary>
        private void SaveColumnSettings()
        {
            if (ActiveWorksheet != null)
                GetSheetColumns()[SelectedTabIndex] = Common.GetHeaderColumnNames(ActiveWorksheet).Skip(1).Where(h => !string.IsNullOrEmpty(h)).ToList();
        }

        /// <summary>Keeps the names of the sheet's properties for the current tab.</summary>
        private void SaveSelectedPropertyItems() => Fields[SelectedTabIndex] = _sheetProperties.Select(p => p.Name).ToList();

        /// <summary>Keeps the export's file, sheets, start cells and options in the user settings.</summary>
        private void SaveExportSettings()
        {
            var settings = UserSettings.Default.PipePlannerSettings ?? new PipePlannerTemplate();
            settings.ExcelFileName = ExcelExportFilePath;
            settings.PipeExportSheetName = PipeSheetName;
            settings.StructureExportSheetName = StructureSheetName;
            settings.PipeStartCell = PipeStartCell;
            settings.StructureStartCell = StructureStartCell;
            settings.SelectedSheetWritingOption = SelectedSheetWritingOption;
            settings.IsExportHeader = IsExportHeader;
            settings.IsStructureOrPipeChecked = IsStructureOrPipeChecked;
            UserSettings.Default.PipePlannerSettings = settings;
        }

        /// <summary>Remembers the file last exported to.</summary>
        private void AddRecentExportFile(string path)
        {
            if (UserSettings.Default.PipePlannerSettings != null)
                UserSettings.Default.PipePlannerSettings.ExcelFileName = path;
            UserSettings.Default.Save();
        }

        private void OnExcelExportFilePathChanged(string path) => LoadSheetNames(path);

        private void LoadExcelSheet(string path) => LoadSheetNames(path);

        private void LoadExcelView() => LoadSheetNames(ExcelExportFilePath);

        private void GetFilePath() => UpdateExportFilePath();

        private void LogTabSelection(WorkbookSheet workbookSheet) => FileLogger?.LogInfo("Pipes edit sheet: " + workbookSheet);

        /// <summary>Takes the options changed in the options window: the calculated and catchment fields are read again, then the sheet.</summary>
        internal void UpdateFromOptions(bool updateDepthRangeAttributes, bool updateCatchmentProperties)
        {
            Ready = false;
            try
            {
                if (updateDepthRangeAttributes || updateCatchmentProperties)
                    LoadPartAttributes();
                RefreshWorksheets(false);
            }
            catch (Exception ex)
            {
                FileLogger?.LogError(string.Format(EDIT_PART_ERROR_LOG, ex.Message));
            }
            finally
            {
                Ready = true;
            }
        }

        #endregion

        #region The window's calls

        /// <summary>Readies the sheet: the parts table's key column and the header of the part-id column.</summary>
        public void DisplayStartLocations(WorkbookView workbookView)
        {
            PreparePipesEditWorkbook(workbookView.ActiveWorksheet);
            workbookView.ActiveWorksheet.Cells[0, 0].Value = Constants.PartIdText;
            Common.SetHeaderStyle(workbookView.ActiveWorksheet.Cells[0, 0]);
        }

        /// <summary>Lets the parts grid's rows and columns take the height and width of their content.</summary>
        public void FitColumnHeights(DataGrid dataGrid)
        {
            dataGrid.RowHeight = double.NaN;
            foreach (var column in dataGrid.Columns)
                column.Width = DataGridLength.Auto;
        }

        /// <summary>Lets the properties grid's last column take the rest of its width.</summary>
        public void AdjustPropertyGridWidth(DataGrid dataGrid)
        {
            if (dataGrid.Columns.Count > 0)
                dataGrid.Columns[dataGrid.Columns.Count - 1].Width = new DataGridLength(1, DataGridLengthUnitType.Star);
        }

        /// <summary>On the window's first showing, loads the settings kept in the drawing.</summary>
        public void CheckRunOnce()
        {
            if (_hasRunOnce)
                return;
            _hasRunOnce = true;
            if (UserSettings.Default.PipePlannerSettings != null)
                LoadSettingsFromCurrentDrawing();
        }

        /// <summary>Stops a search of the properties in progress.</summary>
        public void StopSearchingProperties() => CancelRequested = true;

        /// <summary>On closing: stops the work in progress, ends the cell edit and keeps the settings in the drawing.</summary>
        public void StopRun()
        {
            CancelRequested = true;
            EndWorksheetEdit();
            StoreSettingsInCurrentDrawing();
        }

        #endregion
    }
}
