/*
 * Backs an import screen that reads sheets from an Excel workbook, shows their rows in a
 * SpreadsheetGear workbook view beside the values that pressure network parts of the open Civil 3D
 * drawing hold now, and writes edited values back into the drawing. The constructor gathers the
 * drawing's pressure networks and, when any exist, fills shared caches of part attributes and
 * parts on Common and wires the commands. Choosing a file lists its sheets. Ticking sheets loads
 * each valid sheet once, collects the matching drawing values into LstDwgAttributeValues, merges
 * the sheets by ID into DtExcelImportValues and renders the result. Clicking a header re-sorts
 * that shared table and renders it again, and the import method walks such a table inside one
 * drawing transaction.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Extension;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.Licensing.Client2;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.Commands;
using SpreadsheetGear;
using SpreadsheetGear.Data;
using SpreadsheetGear.Windows.Controls;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using Exception = System.Exception;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;

namespace TELBEZO.CIM.PipePlanner.ViewModels.UserControls
{
    /// <summary>
    /// Property changes are announced through RaisePropertyChanged from the base class, which
    /// receives the add-in and a label for this screen.
    /// </summary>
    internal class PressureNetworkImportUserControlViewModel : CivilViewModelBase
    {
        /// <summary>
        /// Filled once in the constructor from PressureNetworkUtility; its count decides whether
        /// the rest of the view model is set up.
        /// </summary>
        public ObservableCollection<NetworkInfo> PressureNetworks { get; set; }
        private bool _anyPressureNetworkAvailable;

        /// <summary>
        /// Set once in the constructor. When false, ExcelSheets, FilterCollection and the three
        /// commands stay null and only DisplayNoNetworkFoundUserControlViewModel is created, so the
        /// view should bind to one side or the other.
        /// </summary>
        public bool AnyPressureNetworkAvailable
        {
            get => _anyPressureNetworkAvailable;
            set
            {
                _anyPressureNetworkAvailable = value;
                RaisePropertyChanged(nameof(AnyPressureNetworkAvailable));
            }
        }
        private string _fileSelectedPath;

        /// <summary>
        /// The setter only notifies; callers load sheet names themselves after assigning it. An
        /// empty or null path disables RefreshDatagridCommand through CanRefreshDatagrid.
        /// </summary>
        public string FileSelectedPath
        {
            get => _fileSelectedPath;
            set
            {
                _fileSelectedPath = value;
                RaisePropertyChanged(nameof(FileSelectedPath));
            }
        }
        /// <summary>
        /// Together with _currentSortOrder this remembers the last sorted column, so a second
        /// header click on the same column flips the order. The empty starting value makes the
        /// first click on any column sort ascending.
        /// </summary>
        private string _currentSortColumn = string.Empty;
        private SortOrder _currentSortOrder = SortOrder.None;


        /// <summary>
        /// Holds two filter entries, both selected at the start; they are created only when the
        /// drawing has a pressure network.
        /// </summary>
        public ObservableCollection<FilterProperties> FilterCollection { get; set; }
        /// <summary>
        /// One entry per worksheet name, in file order, with SheetID counting up from 1. The view
        /// toggles IsSelected and OnSheetSelectionChanged reads it.
        /// </summary>
        public ObservableCollection<Sheets> ExcelSheets { get; set; }

        /// <summary>
        /// Assigned from outside this class. It must be set before sheets are ticked, headers are
        /// clicked or FormatGrid runs, because all of these work through WithLock on it.
        /// </summary>
        internal WorkbookView WbToBeUpdated { get; set; }

        /// <summary>
        /// Evaluated on each read and never announced by name, so the view only sees a new value
        /// when every property is announced, as RaisePropertyChanged(null) does.
        /// </summary>
        internal DataGridHeadersVisibility ImportGridHeadersVisibility => (GridDataSource == null) ? DataGridHeadersVisibility.None : DataGridHeadersVisibility.Column;
        private DataTable _gridDataSource;

        public DataTable GridDataSource
        {
            get { return _gridDataSource; }
            set { _gridDataSource = value; RaisePropertyChanged(nameof(GridDataSource)); }
        }


        /// <summary>
        /// The parent import window's view model; this class uses it to drive the progress
        /// indicator and to close the window after an import.
        /// </summary>
        internal ViewModelImport MainImportViewModel { get; set; }

        /// <summary>
        /// Created only when the drawing has no pressure networks, and null otherwise.
        /// </summary>
        public DisplayNoNetworkFoundUserControlViewModel DisplayNoNetworkFoundUserControlViewModel { get; }

        /// <summary>
        /// Loaded sheet tables keyed by sheet name, so ticking a sheet again does not read the file
        /// again. Only sheets that pass the format check and have rows are stored, so any other
        /// sheet is checked again on each selection change. Picking a file or refreshing clears it.
        /// </summary>
        private readonly Dictionary<string, DataTable> _sheetDataTables = new Dictionary<string, DataTable>();

        /// <summary>
        /// The attribute and part lists live on Common, so every instance shares them. They are
        /// loaded from the drawing only while the attribute list is null, and the part list is
        /// filled only on that same pass.
        /// </summary>
        public PressureNetworkImportUserControlViewModel(ViewModelImport viewModelImport) : base(Commands.CivilAddIn, "PressureNetwork Import")
        {
            MainImportViewModel = viewModelImport;
            PressureNetworks = new ObservableCollection<NetworkInfo>();
            PressureNetworkUtility.GetPressureNetworkInfos().ForEach(x => PressureNetworks.Add(x));

            AnyPressureNetworkAvailable = PressureNetworks.Count() != 0;
            if (AnyPressureNetworkAvailable)
            {
                ExcelSheets = new ObservableCollection<Sheets>();
                FilterCollection = new ObservableCollection<FilterProperties>()
                { new FilterProperties() { FilterName = "Matched Data", IsSelected = true },
                 new FilterProperties() { FilterName = "UnMatched Data", IsSelected = true }
                };
                // Later instances find these lists already set and skip querying the drawing
                // again.
                if (Common.CMPressureNetworkPartAttributes == null)
                {

                    Common.CMPressureNetworkPartAttributes = new List<PressureNetworkPartAttribute>();
                    Common.CMPressureNetworkPartAttributes.AddRange(PressureNetworkAttributeUtility.GetPressureNetworkPartAttributes());
                    if (Common.CMPressureNetworkParts == null)
                    {
                        Common.CMPressureNetworkParts = new List<PressureNetworkPart>();
                        Common.CMPressureNetworkParts.AddRange(PressureNetworkUtility.GetAllPressureNetworkParts());
                    }
                }

                // The commands exist only on this branch, so a view opened for a drawing without
                // networks has nothing to execute.
                ButtonClickFileuploadCommand = new AddInRelayCommand(ButtonClickFileUpload);
                // CanRefreshDatagrid keeps refresh disabled until a file path has been chosen.
                RefreshDatagridCommand = new AddInRelayCommand(RefreshDatagrid, CanRefreshDatagrid, this, "Refresh Datagrid");
                CheckBoxCheckedListSheetsCommand = new AddInRelayCommand(OnSheetSelectionChanged);

            }
            else
            {
                this.DisplayNoNetworkFoundUserControlViewModel = new DisplayNoNetworkFoundUserControlViewModel("No Pipe Networks Found in the drawing!");
            }
        }

        /// <summary>
        /// Lets the view raise change notification for any property; the default null name tells
        /// WPF that all properties changed.
        /// </summary>
        internal void ForceRaisePropertyChanged(string prop = null)
        {
            RaisePropertyChanged(prop);
        }

        /// <summary>
        /// A begin-edit in row 0 is read as a sort request. The header text is split into a name
        /// and a unit, and the name, with the rule word removed and lowercased, is matched against
        /// attribute names whose " - " is made a space. On a match, the shared import table is
        /// sorted by that column and rendered again. Edits below the header row, or right of the
        /// used columns, are not handled here.
        /// </summary>
        internal void HandleCellBeginEdit(object sender, global::SpreadsheetGear.Windows.Controls.CellBeginEditEventArgs e)
        {
            WbToBeUpdated.WithLock(() =>
            {
                // Row 0 holds the headers that FillWorkbook writes. The column bound stops clicks
                // to the right of the data from counting as header clicks.
                if (WbToBeUpdated.ActiveCell.Column < WbToBeUpdated.ActiveWorksheet.UsedRange.ColumnCount && WbToBeUpdated.ActiveCell.Row == 0)
                {
                    string columnHeading = WbToBeUpdated.ActiveCell.Value.ToString();
                    // Item1 of the result is compared with attribute names and Item2 is passed on
                    // as the unit abbreviation.
                    var colInfo = columnHeading.GetMeaningFulColumnInfo();
                    var prop = Common.CMPressureNetworkPartAttributes.FirstOrDefault(p => p.Name.Replace(" - ", " ").ToLower() == colInfo.Item1.RemoveRuleWord().ToLower());
                    if (prop != null)
                    {
                        // If sorting throws, the finally block renders the current unsorted table
                        // and the exception still leaves this method. A null sort result, meaning
                        // no data, leaves the grid as it is.
                        var sortedData = PressureNetworkAttributeUtility.DtExcelImportValues;
                        try
                        {
                            sortedData = SortWorkBookSheetByProperty(prop, colInfo.Item2);

                        }
                        finally
                        {
                            if (sortedData != null)
                                FillWorkbook(sortedData);
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Builds the column to sort by from the attribute name, with " - " made a space, plus a
        /// space and the unit. For example, "Start - Elevation" with unit "m" gives "Start
        /// Elevation m". An explicit order wins; otherwise a repeat of the last column flips the
        /// order, and a new column starts ascending through Common.CompareValues. Returns the rows
        /// copied in sorted order, or null when the shared table is missing or empty.
        /// </summary>
        private DataTable SortWorkBookSheetByProperty(PressureNetworkPartAttribute pressureNetworkPartAttribute, string unit_abbreviation, SortOrder sortOrder = SortOrder.None)
        {
            DataView sortedView = null;
            var dataTable = WbToBeUpdated.ActiveWorksheet.UsedRange;
            var dtable = PressureNetworkAttributeUtility.DtExcelImportValues;
            if (dtable != null && dtable.Rows.Count > 0)
            {
                var data = dtable.DefaultView;
                AttributeDataType sortByPropertyDataType = AttributeDataType.StringAttribute;
                var sortByProperty = string.Empty;
                if (pressureNetworkPartAttribute != null)
                {
                    sortByPropertyDataType = pressureNetworkPartAttribute.DataType;
                    sortByProperty = pressureNetworkPartAttribute.Name.Replace(" - ", " ");
                    if (!string.IsNullOrWhiteSpace(unit_abbreviation))
                        sortByProperty = sortByProperty + ' ' + unit_abbreviation;
                }
                // The whole column name must be "id", so this applies only without a unit. IDs are
                // then ordered by numeric value instead of as text.
                if (sortByProperty.ToLower() == "id")
                {
                    sortByPropertyDataType = AttributeDataType.DoubleAttribute;
                }
                if (sortOrder != SortOrder.None)
                {
                    sortedView = dtable.SortByOrder(sortByProperty, sortByPropertyDataType, sortOrder);
                    _currentSortOrder = sortOrder;
                }
                else if (!String.IsNullOrEmpty(_currentSortColumn) && _currentSortColumn == sortByProperty)
                {
                    // Any stored order other than Asc, including None, becomes Asc. Three clicks
                    // on the same column therefore give Asc, Desc, Asc.
                    if (_currentSortOrder == SortOrder.Asc)
                    {
                        sortOrder = SortOrder.Desc;
                        _currentSortOrder = SortOrder.Desc;
                    }
                    else
                    {
                        sortOrder = SortOrder.Asc;
                        _currentSortOrder = SortOrder.Asc;
                    }
                    sortedView = dtable.SortByOrder(sortByProperty, sortByPropertyDataType, sortOrder);
                }
                else
                {
                    // A column not sorted before always starts ascending, using
                    // Common.CompareValues with the column's data type.
                    _currentSortOrder = SortOrder.Asc;
                    sortedView = dtable.ApplySort(
                       (r1, r2) => Common.CompareValues(r1, r2, sortByProperty, sortByPropertyDataType),
                       sortByProperty,
                       sortByPropertyDataType, _currentSortOrder);
                }
                // Stored even when an explicit order was passed, so the next plain click on this
                // column flips from that order.
                _currentSortColumn = sortByProperty;
            }
            // ToTable copies the rows in view order, so FillWorkbook writes them sorted.
            return sortedView?.ToTable();
        }
        /// <summary>
        /// Maps each column header to an attribute, ignoring case, either by name with " - " made a
        /// space or by display name with line breaks made spaces. Columns with no match are
        /// skipped, and a header repeated in the table yields its attribute twice. The list is
        /// never empty, because a read-only ID entry is always appended.
        /// </summary>
        private List<PressureNetworkPartAttribute> GetPropertiesAddedToWorkbook(DataTable dataTable)
        {
            var attributes = new List<PressureNetworkPartAttribute>();
            foreach (DataColumn dataColumn in dataTable.Columns)
            {
                var columnInfo = dataColumn.ColumnName.GetMeaningFulColumnInfo();
                PressureNetworkPartAttribute attributeInfo = null;
                attributeInfo = Common.CMPressureNetworkPartAttributes.FirstOrDefault(a => a.Name.Replace(" - ", " ").ToUpper().Equals(columnInfo.Item1.ToUpper()) ||
                a.DisplayName.Replace("\n", " ").ToUpper() == columnInfo.Item1.ToUpper());
                if (attributeInfo != null)
                {
                    attributes.Add(attributeInfo);
                }
            }
            // The appended entry has only its name, display name and read-only flag set.
            // FillWorkbook uses its "id" display name to keep the ID column out of the drawing
            // comparison, and the import never writes it because it is read-only.
            attributes.Add(new PressureNetworkPartAttribute() { Name = "ID", DisplayName = "ID", IsReadOnly = true });
            return attributes;
        }
        /// <summary>
        /// Parses the ID column of each row as a long and keeps the cached drawing part with that
        /// NetworkPartId. Rows with a blank, non-numeric or unknown ID add nothing, duplicate IDs
        /// add the part twice, and a table without an ID column gives an empty list.
        /// </summary>
        private List<PressureNetworkPart> GetPartsAddedToWorkbook(DataTable dataTable)
        {
            var parts = new List<PressureNetworkPart>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                long partId;
                var idColumn = dataTable.GetIdColumn();
                if (idColumn != null)
                {
                    if (dataRow[idColumn.ColumnName] != null && long.TryParse(dataRow[idColumn.ColumnName].ToString(), out partId))
                    {
                        var part = Common.CMPressureNetworkParts.FirstOrDefault(p => p.NetworkPartId == partId);
                        if (part != null)
                            parts.Add(part);
                    }
                }
            }
            return parts;
        }



        /// <summary>
        /// The dialog starts from the file name saved in user settings. An empty result means
        /// nothing was chosen and leaves every field unchanged. A new file rebuilds the sheet list
        /// and clears both caches, so tables from the previous file are never merged with it.
        /// </summary>
        private void GetSelectedFile()
        {
            string file = Common.OpenFileDialogAndSelectExcelFile(UserSettings.Default.PipePlannerSettings.PressureNetworkSettings.ExcelFileName);
            if (file != string.Empty)
            {
                FileSelectedPath = file;
                FillSheetNames(FileSelectedPath);
                PressureNetworkAttributeUtility.LstDwgAttributeValues.Clear();
                _sheetDataTables.Clear();
            }
        }

        /// <summary>
        /// Lists the sheets of the file, all unticked, with IDs 1, 2, 3 in file order. When the
        /// file yields no names, the old list is kept, and an empty path clears it.
        /// </summary>
        private void FillSheetNames(string path)
        {
            if (!string.IsNullOrEmpty(path))
            {
                var sheetNames = global::TELBEZO.CIM.PipePlanner.Classes.ExcelOperations.GetSheetNames(path);
                if (sheetNames != null && sheetNames.Count() > 0)
                {
                    ExcelSheets.Clear();
                    int tempIndex = 1;
                    foreach (string name in sheetNames)
                    {
                        ExcelSheets.Add(new Sheets() { SheetName = name, IsSelected = false, SheetID = tempIndex });
                        tempIndex++;
                    }
                }
            }
            else
            {
                ExcelSheets.Clear();
            }
            // The collected drawing values belong to loaded sheets, so they are dropped whenever
            // the sheet list may have changed.
            PressureNetworkAttributeUtility.LstDwgAttributeValues.Clear();
        }



        /// <summary>
        /// Rebuilds the combined table from nothing on each call: a string ID column as primary
        /// key, then every ticked sheet merged in list order, with uncached sheets loaded first.
        /// With the key, DataTable.Merge joins rows that share an ID and adds any column it has not
        /// seen. Later sheets overwrite values of the same ID and column. A sheet whose merge
        /// throws is left out. With nothing ticked, an empty table is stored and the grid is
        /// cleared.
        /// </summary>
        private void OnSheetSelectionChanged(object parameter)
        {
            DataTable? finalDataTable;
            try
            {
                // Build a single combined DataTable from all selected sheets
                finalDataTable = new DataTable();
                var idCol = finalDataTable.Columns.Add("ID", typeof(string));
                // The key is what makes Merge match rows by ID, so a part listed on two sheets
                // ends up as one row.
                finalDataTable.PrimaryKey = [idCol];
                foreach (var sheet in ExcelSheets)
                {
                    if (!sheet.IsSelected)
                        continue;
                    // Loading caches a sheet only when it is valid and has rows, which is why the
                    // cache is checked again before use.
                    if (!_sheetDataTables.ContainsKey(sheet.SheetName))
                        LoadExcelSheetsData(sheet);
                    if (_sheetDataTables.ContainsKey(sheet.SheetName))
                    {
                        var dtSheet = _sheetDataTables[sheet.SheetName];
                        if (dtSheet != null && dtSheet.Rows.Count > 0)
                        {
                            try
                            {
                                finalDataTable.Merge(dtSheet, false, MissingSchemaAction.Add);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
                if (finalDataTable != null)
                {
                    // Stored on the shared utility so header sorting, FormatGrid and the import
                    // caller all work from the same table.
                    PressureNetworkAttributeUtility.DtExcelImportValues = finalDataTable;
                    WbToBeUpdated.WithLock(() =>
                    {
                        FillWorkbook(finalDataTable);
                    });
                }
            }
            catch (Exception ex)
            {
                // Failures here are written to the add-in's log, not shown to the user.
                Commands.CivilAddIn.FileLogger.LogError(string.Format("PressureNetwork - OnSheetSelectionChanged - {0}", ex.Message));
            }
        }

        /// <summary>
        /// Shows an indeterminate progress state, passing -1, then reads one sheet when the file
        /// exists and the sheet passes the format check. The table is cached only when it has rows.
        /// If reading throws, the sheet stays out of the cache, and the finally block closes the
        /// progress indicator either way.
        /// </summary>
        private void LoadExcelSheetsData(Sheets sheet)
        {
            var progressEvent = new ProgressEventArgs(true, false);
            MainImportViewModel.UpdateProgressState(-1, "Processing..", "Please wait...", true, false);
            try
            {
                if (File.Exists(FileSelectedPath))
                {
                    int progress = 0;
                    {
                        if (IsValidPressureNetworkSheet(FileSelectedPath, sheet.SheetName))
                        {
                            var dataTable = Classes.ExcelOperations.GetDataIntoDataTableFromExcel(FileSelectedPath, sheet.SheetName);
                            if (dataTable != null && dataTable.Rows.Count > 0)
                            {
                                if (!_sheetDataTables.Keys.Contains(sheet.SheetName))
                                {
                                    _sheetDataTables.Add(sheet.SheetName, dataTable);
                                    // Drawing values are collected only when the sheet is first
                                    // cached, so loading the same sheet again cannot add the same
                                    // values twice.
                                    GetDwgAttributeValues(dataTable);
                                }
                                MainImportViewModel.UpdateProgressState(20 * progress++, "Processing..", "Please wait...", true, false);
                            }
                        }
                    }
                }
                MainImportViewModel.UpdateProgressState(90, "Processing..", "Please wait...", true, false);
            }
            catch (Exception)
            {
            }
            finally
            {
                MainImportViewModel.FinishProgress();
            }
        }

        /// <summary>
        /// Opens the whole workbook with SpreadsheetGear to test one sheet with
        /// IsPressureNetworkEportedExcel, so the file is read once for every sheet checked.
        /// </summary>
        private bool IsValidPressureNetworkSheet(string path, string sheetName)
        {
            var workbook = SpreadsheetGear.Factory.GetWorkbook(path);

            if (workbook.Worksheets[sheetName].IsPressureNetworkEportedExcel())
                return true;
            return false;
        }

        /// <summary>
        /// Matches the columns to attributes, keeps the cached parts whose IDs FindRow locates in
        /// the table, and fetches their current drawing values in one call. It then walks the rows
        /// with a numeric ID and appends each fetched value whose part ID, attribute ID and display
        /// name, ignoring case, fit a column of that row. The list lookup for columns is
        /// case-sensitive against upper-cased attribute names.
        /// </summary>
        private void GetDwgAttributeValues(DataTable dataTable)
        {
            if (dataTable == null)
                return;
            var totalRows = dataTable.Rows.Count;
            var progressedNumber = 1;
            var progressEvent = new ProgressEventArgs(true, false);

            var columnsInfo = dataTable.GetColumnNamesFromDataTable();
            var columns = columnsInfo.Select(i => i.Item1).ToList();

            // Only import the attributes to be imported.
            var attributesToBeImported = Common.CMPressureNetworkPartAttributes
                .Where(a => columns.Contains(a.Name.Replace(" - ", " ").ToUpper()) ||
                            columns.Contains(a.DisplayName.Replace("\n", " ").ToUpper()))
                .ToList();

            // Despite its name, this list holds the part objects themselves, which
            // GetAttributeValues takes together with the attributes to read.
            var partIds = Common.CMPressureNetworkParts
                .Where(p => dataTable.Rows.FindRow(p.NetworkPartId) != null)
                .ToList();
            var attributeValues = PressureNetworkAttributeUtility.GetAttributeValues(partIds, attributesToBeImported);


            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                long partId;
                var idCell = dataTable.Rows[i]["ID"];
                if (idCell != null && !string.IsNullOrEmpty(idCell.ToString()) && long.TryParse(idCell.ToString(), out partId))
                {
                    var part = Common.CMPressureNetworkParts.FirstOrDefault(x => x.NetworkPartId == partId);
                    for (int j = 0; j < columns.Count(); j++)
                    {
                        string columnName = columns[j];
                        var pressureNetworkPartAttribute = attributesToBeImported.FirstOrDefault(p => p.Name.Replace(" - ", " ").ToUpper() == columnName.ToUpper()
                        || p.DisplayName.Replace("\n", " ").ToUpper() == columnName.ToUpper());

                        if (pressureNetworkPartAttribute != null)
                        {
                            // All three keys must agree, so an attribute whose ID fits but whose
                            // display name differs is not collected.
                            var attributeValue = attributeValues.FirstOrDefault(a => a.PartId == partId && a.AttributeId == pressureNetworkPartAttribute.Id &&
                                                     a.AttributeName.ToUpper() == pressureNetworkPartAttribute.DisplayName.ToUpper());

                            if (attributeValue != null)
                            {
                                PressureNetworkAttributeUtility.LstDwgAttributeValues.Add(attributeValue);
                            }
                        }
                    }

                    //Report- progress update
                    ProgressReporter.RaiseProgressEvent(progressEvent, "Get drawing attribute finished..", "Please wait...", (progressedNumber++ * 100) / totalRows);
                }
            }
        }


        /// <summary>
        /// Clears the sheet, then writes one worksheet row, starting at row 1, for each table row
        /// with a numeric ID. Only columns whose name matches an attribute name are written, packed
        /// to the left with no gaps. Common.ApplyFormatting styles each cell, told whether the part
        /// exists in the drawing, and cells whose value differs from the drawing turn green. Errors
        /// open a dialog; progress is always closed and a change is always raised.
        /// </summary>
        private void FillWorkbook(DataTable dataTable)
        {
            try
            {
                // Clearing first means a null or empty table leaves a blank sheet rather than
                // stale rows.
                WbToBeUpdated.ActiveWorksheet.Cells.Clear();
                if (dataTable == null || dataTable.Rows.Count == 0)
                    return;
                int totalRows = dataTable.Rows.Count;
                var progressedNumber = 1;

                var attributesToBeImported = GetPropertiesAddedToWorkbook(dataTable);
                var idColumn = dataTable.GetIdColumn();
                if (idColumn == null)
                    return;
                var rowIndex = 0;
                var columnIndex = 0;
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    long partId;
                    if (dataRow[idColumn.ColumnName] != null && long.TryParse(dataRow[idColumn.ColumnName].ToString(), out partId))
                    {
                        PressureNetworkPart part = null;
                        columnIndex = 0;
                        foreach (DataColumn dataColumn in dataTable.Columns)
                        {
                            var columnHeading = dataColumn.ColumnName;
                            var meaningInfo = dataColumn.ColumnName.GetMeaningFulColumnInfo();
                            PressureNetworkPartAttribute pressureNetworkPartAttribute = null;
                            pressureNetworkPartAttribute = attributesToBeImported.FirstOrDefault(p => p.Name.Replace(" - ", " ").ToUpper().Equals(meaningInfo.Item1.ToUpper()));
                            if (pressureNetworkPartAttribute != null)
                            {
                                // Headers are written while the first written row is processed, so
                                // rows with no valid ID before it do not shift them.
                                if (rowIndex == 0)
                                {
                                    var header = columnHeading;
                                    WbToBeUpdated.ActiveWorksheet.Cells[0, columnIndex].Value = header;
                                    Common.AddHeaderFormatting(WbToBeUpdated.ActiveWorksheet.Cells[rowIndex, columnIndex]);
                                }
                                part = Common.CMPressureNetworkParts.FirstOrDefault(p => p.NetworkPartId == partId);
                                Common.ApplyFormatting(WbToBeUpdated.ActiveWorksheet.Cells[rowIndex + 1, columnIndex],
                                    pressureNetworkPartAttribute.ToPropertyItem(), dataRow[dataColumn.ColumnName] != null ? dataRow[dataColumn.ColumnName].ToString() : string.Empty, part != null);

                                // Only parts found in the drawing, and never the ID column, are
                                // compared against drawing values.
                                if (part != null && pressureNetworkPartAttribute.DisplayName.ToLower() != "id")
                                {
                                    AttributeValue matchingObject = null;
                                    if (part != null)
                                    {
                                        matchingObject = PressureNetworkAttributeUtility.LstDwgAttributeValues.FirstOrDefault(a => a.PartId == part.NetworkPartId && a.AttributeId == pressureNetworkPartAttribute.Id);
                                    }
                                    string attributeValueFromExcelFile = dataRow[dataColumn.ColumnName].ToString();
                                    bool isFallWithinRoundingOff = false;
                                    bool isDimAngular = false;
                                    if (pressureNetworkPartAttribute.UnitType != UnitType.None)
                                    {
                                        string attributeValueFromDatabase = matchingObject?.Value;
                                        if (pressureNetworkPartAttribute.UnitType == UnitType.Angle)
                                        {
                                            attributeValueFromExcelFile = Common.GetCurrentUnitConvertedValue(attributeValueFromExcelFile, meaningInfo.Item2, pressureNetworkPartAttribute.UnitType);
                                            if (!String.IsNullOrWhiteSpace(attributeValueFromExcelFile))
                                            {
                                                var roundingOffValue = Math.Abs(Convert.ToDouble(attributeValueFromExcelFile) * 0.0001);
                                                if (!String.IsNullOrWhiteSpace(attributeValueFromDatabase))
                                                {
                                                    attributeValueFromDatabase = Common.GetCurrentUnitConvertedValue(attributeValueFromDatabase, PropUnitConverter.AngleUnits_Abbreviation, pressureNetworkPartAttribute.UnitType);
                                                    if (Math.Abs(Convert.ToDouble(attributeValueFromExcelFile) - Convert.ToDouble(attributeValueFromDatabase)) <= roundingOffValue)
                                                    {
                                                        isFallWithinRoundingOff = true;
                                                    }
                                                    isDimAngular = true;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            attributeValueFromExcelFile = Common.GetCurrentUnitConvertedValue(attributeValueFromExcelFile, meaningInfo.Item2, pressureNetworkPartAttribute.UnitType);

                                            if (!String.IsNullOrWhiteSpace(attributeValueFromExcelFile))
                                            {
                                                var roundingOffValue = Math.Abs(Convert.ToDouble(attributeValueFromExcelFile) * 0.0000000001);
                                                if (!String.IsNullOrWhiteSpace(attributeValueFromDatabase))
                                                {
                                                    if (Math.Abs(Convert.ToDouble(attributeValueFromExcelFile) - Convert.ToDouble(attributeValueFromDatabase)) <= roundingOffValue)
                                                    {
                                                        isFallWithinRoundingOff = true;
                                                    }
                                                    // Here the flag means a numeric comparison was made,
                                                    // whatever the unit type.
                                                    isDimAngular = true;
                                                }
                                            }
                                        }

                                    }
                                    // After a numeric comparison, the cell is coloured only when
                                    // the difference is above the tolerance. Otherwise, for
                                    // unitless attributes or a missing value, it is coloured when
                                    // no drawing value exists or its text differs exactly from
                                    // the, possibly converted, Excel text.
                                    if (!(isFallWithinRoundingOff) && isDimAngular || (!isDimAngular && (matchingObject == null || dataRow[dataColumn.ColumnName] == null || matchingObject.Value != attributeValueFromExcelFile)))
                                    {
                                        WbToBeUpdated.ActiveWorksheet.Cells[rowIndex + 1, columnIndex].Font.Color = Color.FromArgb(76, 153, 76);
                                    }
                                }
                                WbToBeUpdated.ActiveWorksheet.Cells[rowIndex + 1, columnIndex].EntireColumn.AutoFit();
                                columnIndex++;
                            }
                        }
                        rowIndex++;
                        // Progress covers 0 to 50 with integer division; for 200 rows, row 1
                        // reports 0, row 100 reports 25 and row 200 reports 50.
                        MainImportViewModel.UpdateProgressState((progressedNumber++ * 50) / totalRows, "Processing..", "Please wait...", true, false);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.Show(ex, "Error in filling the grid", WindowHandle);
            }
            finally
            {
                MainImportViewModel.FinishProgress();
                // Announces the workbook view so bindings on it refresh after its contents have
                // been rewritten.
                RaisePropertyChanged(nameof(WbToBeUpdated));
            }

        }

        /// <summary>
        /// Writes every writable, recognised column of each row back into the matching drawing
        /// object inside one transaction, then closes the import window. A failure on one part ends
        /// the whole import before anything is committed.
        /// </summary>
        internal void ButtonImportPressureNetworkCommandC3D(DataTable dataTable)
        {
            try
            {
                bool atleastOnePartAttributeUpdated = false;
                // Recognised columns become property items so the check below can tell whether a
                // particular attribute column is present.
                var attributesToBeImported = GetPropertiesAddedToWorkbook(dataTable);
                List<PropertyItem> propertyItemsAddedToWorkbook = new List<PropertyItem>();
                attributesToBeImported.ForEach(a =>
                    propertyItemsAddedToWorkbook.Add(a.ToPropertyItem()));
                var elementsAddedToWorkbook = GetPartsAddedToWorkbook(dataTable);

                var idColumn = dataTable.GetIdColumn();
                if (idColumn == null)
                    return;
                if (dataTable != null && dataTable.Rows.Count > 0)
                {
                    // When a column maps to the property item with Id 120, CheckDuplicatePartNames
                    // runs first, and a false result returns before any lock or transaction is
                    // taken.
                    if (propertyItemsAddedToWorkbook.Any(p => p.Id == 120) && !Common.CheckDuplicatePartNames(dataTable, elementsAddedToWorkbook, Common.CMPressureNetworkParts))
                        return;

                    // Writing to the drawing from a window outside a command needs the document
                    // lock, which also covers the messages and the closing of the window below.
                    using (Common.CADDoc.LockDocument())
                    {
                        using (var tr = Common.CADDoc.Database.TransactionManager.StartTransaction())
                        {

                            foreach (DataRow dataRow in dataTable.Rows)
                            {
                                // An ID that does not parse stays 0, and the row is then skipped
                                // unless a cached part has that ID.
                                long id = 0;
                                long.TryParse(Convert.ToString(dataRow["ID"]), out id);
                                var part = Common.CMPressureNetworkParts.Where(x => x.NetworkPartId == id).FirstOrDefault();
                                if (part != null)
                                {
                                    try
                                    {
                                        // Get the AutoCAD element's handle from the network part ID and change the element
                                        var dbObject = Common.GetDbObjectFromHandleWriteMode(part.NetworkPartId, tr);

                                        // The runtime type name of the opened object decides the
                                        // part type; any object that is neither fitting nor
                                        // appurtenance is treated as a pipe. Attributes apply when
                                        // their type matches or is Both.
                                        var partType = TELBEZO.CIM.PipePlanner.Enums.NetworkType.PressurePipe;
                                        switch (dbObject.GetType().Name.ToString())
                                        {
                                            case "PressureFitting":
                                                partType = TELBEZO.CIM.PipePlanner.Enums.NetworkType.PressureFitting;
                                                break;
                                            case "PressureAppurtenance":
                                                partType = TELBEZO.CIM.PipePlanner.Enums.NetworkType.PressureAppurtenance;
                                                    break;
                                            default:
                                                partType = TELBEZO.CIM.PipePlanner.Enums.NetworkType.PressurePipe;
                                                break;

                                        }

                                        foreach (DataColumn col in dataTable.Columns)
                                        {
                                            string columnName = col.ColumnName;
                                            var info = columnName.GetMeaningFulColumnInfo();
                                            columnName = info.Item1;
                                            // A column maps to an attribute that is writable, fits
                                            // the part type, and has a name equal to the header
                                            // stripped of the pipe, fitting, appurtenance and rule
                                            // words and trimmed, or a display name equal to the
                                            // header with line breaks made spaces, all ignoring
                                            // case.
                                            var pressureNetworkPartAttribute = Common.CMPressureNetworkPartAttributes.Where(x => !x.IsReadOnly && (x.PressureNetworkType == partType || x.PressureNetworkType == TELBEZO.CIM.PipePlanner.Enums.NetworkType.Both) && (x.Name.ToUpper().Equals(columnName.RemovePressurePipeWord().RemovePressureFittingWord().RemovePressureAppurtenanceWord().Trim().RemoveRuleWord().ToUpper()) || x.DisplayName.Replace("\n", " ").ToUpper().Equals(columnName.ToUpper()))).FirstOrDefault();

                                            if (pressureNetworkPartAttribute != null)
                                            {
                                                string attributeValue = dataRow[col.ColumnName].ToString();
                                                if (pressureNetworkPartAttribute.UnitType != UnitType.None)
                                                {
                                                    // Values in a unit column are converted from the
                                                    // column's unit to the current drawing unit before
                                                    // they are written.
                                                    attributeValue = Common.GetCurrentUnitConvertedValue(attributeValue, info.Item2, pressureNetworkPartAttribute.UnitType);
                                                }
                                                // Every matched column is written and sets the flag,
                                                // whether or not its value differs from the drawing.
                                                PressureNetworkAttributeUtility.SetAttributeValue(dbObject, tr, pressureNetworkPartAttribute, attributeValue, true);
                                                atleastOnePartAttributeUpdated = true;
                                            }
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        // Rethrowing takes the exception out of both using blocks
                                        // to the outer catch, which shows the error and leaves the
                                        // window open.
                                        throw;
                                    }
                                }
                            }
                            // Committed only when no part failed.
                            tr.Commit();
                        }

                        // The window closes after either message, whether or not any column was
                        // written.
                        if (atleastOnePartAttributeUpdated)
                        {
                            MessageHandler.ShowMessage("Drawing updated successfully!!", MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageHandler.ShowMessage("There is no data to update!!", MessageBoxIcon.Information);
                        }
                        MainImportViewModel.Window.Close();
                    }
                }
                else
                {
                    // Reached only for a table without rows; the window stays open.
                    MessageHandler.ShowMessage("There is no data to update!!", MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.Show(ex, "error in importing", WindowHandle);
            }
        }

        /// <summary>
        /// Renders the shared import table again under the workbook lock, with the same matching
        /// and colouring as after a sheet selection.
        /// </summary>
        internal void FormatGrid()
        {
            WbToBeUpdated.WithLock(() =>
            {
                FillWorkbook(PressureNetworkAttributeUtility.DtExcelImportValues);
            });
        }

        #region "RelayCommands"

        #region ClickFileuploadCommand

        public AddInRelayCommand ButtonClickFileuploadCommand { get; set; }

        /// <summary>
        /// Shows progress while the file dialog is open. RaisePropertyChanged(null) then refreshes
        /// every binding, including the computed header visibility.
        /// </summary>
        private void ButtonClickFileUpload(object parameter)
        {
            MainImportViewModel.UpdateProgressState(-1, "Uploading..", "Please wait..");
            try
            {
                GetSelectedFile();
                RaisePropertyChanged(null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.Show(ex, "Error in uploading excel,", WindowHandle);
            }
            finally
            {
                MainImportViewModel.FinishProgress();
            }
        }

        #endregion

        #region Refresh Datagrid

        public AddInRelayCommand RefreshDatagridCommand { get; set; }

        /// <summary>
        /// Only checks that a path was chosen; RefreshDatagrid checks that the file exists when it
        /// runs.
        /// </summary>
        private bool CanRefreshDatagrid(object obj)
        {
            return !string.IsNullOrEmpty(FileSelectedPath);
        }
        /// <summary>
        /// Remembers the ticked sheet names, reads the sheet names again, which unticks them all,
        /// and clears the grid and both caches. It then ticks again the names that still exist and
        /// rebuilds. Because the caches are cleared before the rebuild, every ticked sheet is read
        /// from disk again, and sheets no longer in the file drop out.
        /// </summary>
        private void RefreshDatagrid(object param)
        {
            if (!File.Exists(FileSelectedPath))
            {
                MessageHandler.ShowMessage("The selected file does not exist", MessageBoxIcon.Error);
                return;
            }

            //Keep the selected sheets
            List<string> selectedSheets = ExcelSheets.Where(sheet => sheet.IsSelected).Select(s => s.SheetName).ToList();
            //Sheets need to be refreshed when press the refresh button
            FillSheetNames(FileSelectedPath);
            WbToBeUpdated.WithLock(() =>
            {
                WbToBeUpdated.ActiveWorksheet.Cells.Clear();
            });
            PressureNetworkAttributeUtility.LstDwgAttributeValues.Clear();

            // Without this, the rebuild would reuse tables read before the file changed.
            _sheetDataTables.Clear();
            ExcelSheets.Where(sheet => selectedSheets.Any(sheetName => sheet.SheetName == sheetName)).ToList().ForEach(sheet => { sheet.IsSelected = true; }); //To select the sheet after the refresh
                                                                                                                                                                    //To refresh all the data after refreshing the excel sheet names
            OnSheetSelectionChanged(null);
        }


        #endregion

        #region CheckBoxCheckedListSheets

        /// <summary>
        /// Runs OnSheetSelectionChanged, which ignores its parameter and rebuilds the grid from all
        /// ticked sheets.
        /// </summary>
        public AddInRelayCommand CheckBoxCheckedListSheetsCommand { get; set; }

        #endregion




        #endregion
    }
}
