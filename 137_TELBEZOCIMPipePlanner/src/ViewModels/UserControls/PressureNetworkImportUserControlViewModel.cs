/*
 * Loads pressure network data from an Excel workbook, shows it in a SpreadsheetGear workbook view,
 * and writes edited values back onto pressure network parts. The flow runs in order: the file path
 * fills ExcelSheets, sheet selection reads each chosen sheet once into _SheetWithDataTable, and
 * the selected sheets are merged by Id into
 * PressureNetworkAttributeUtility.ImportNetworkDataTable. That shared table is what drawing,
 * sorting and refreshing read. While a sheet is read, ConvertPropertyTitles records the parts'
 * current values in PressureNetworkAttributeUtility.AttributesList, and PopulateDataTable compares
 * imported cells against that list to change the font colour of differing cells. ApplyChanges
 * later walks a table row by row and sets matching writable attributes inside one locked-document
 * transaction.
 */
using SpreadsheetGear.Windows.Controls;

using TELBEZO.C3D.Shared;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Extension;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.Commands;

using System.Windows.Controls;

using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using System;
using System.IO;
using System.Linq;
using System.Collections.ObjectModel;

using AcDbCs = Autodesk.AutoCAD.DatabaseServices;
using SortOrder = TELBEZO.CIM.PipePlanner.Enums.SortOrder;

namespace TELBEZO.CIM.PipePlanner.ViewModels.UserControls
{
    class PressureNetworkImportUserControlViewModel : TELBEZO.C3D.Shared.ViewModels.CivilViewModelBase
    {
        #region Private Variables
        private ObservableCollection<NetworkInfo> _PressureNetworks;
        private bool _AnyPressureNetworkAvailable;
        private string _FileSelectedPath;
        private ObservableCollection<FilterProperties> _filterItems;
        private ObservableCollection<Sheets> _ExcelSheets;
        private ViewModelImport _ImportExcelView;
        private WorkbookView _wbToBeUpdated;
        private DataTable _GridDataSource;
        /// <summary>
        /// Name of the column sorted last, including its appended header suffix. A second header
        /// click on the same column toggles the direction instead of restarting at ascending.
        /// </summary>
        private string _lastSortByProperty;
        /// <summary>
        /// Direction of the last sort, read by SortData to decide which way the next toggle goes.
        /// </summary>
        private Enums.SortOrder _sortOrder;
        /// <summary>
        /// Cache from sheet name to the DataTable read from the file. NormalizeExcelSheet fills
        /// each sheet at most once. Loading a path or changing the sheet selection clears it, so
        /// those actions re-read the sheets from disk.
        /// </summary>
        readonly Dictionary<string, DataTable> _SheetWithDataTable = new Dictionary<string, DataTable>();
        private readonly DisplayNoNetworkFoundUserControlViewModel _DisplayNoNetworkFoundUserControlViewModel;
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets networks from document with highest priority.
        /// </summary>
        public ObservableCollection<NetworkInfo> PressureNetworks
        {
            get { return _PressureNetworks; }
            set { _PressureNetworks = value; }
        }

        /// <summary>
        /// Gets and sets true if there is a pressure network
        /// </summary>
        public bool AnyPressureNetworkAvailable
        {
            get
            {
                return _AnyPressureNetworkAvailable;
            }

            set
            {
                _AnyPressureNetworkAvailable = value;
                RaisePropertyChanged(nameof(AnyPressureNetworkAvailable));
            }
        }

        public string FileSelectedPath
        {
            get
            {
                return _FileSelectedPath;
            }

            set
            {
                _FileSelectedPath = value;
                RaisePropertyChanged(nameof(FileSelectedPath));
            }
        }

        /// <summary>
        /// Gets or sets the excel sheets
        /// </summary>
        public ObservableCollection<Sheets> ExcelSheets
        {
            get
            {
                return _ExcelSheets;
            }

            set
            {
                _ExcelSheets = value;
            }
        }
        /// <summary>
        /// Gets or sets the worksheet 
        /// </summary>
        internal WorkbookView WbToBeUpdated
        {
            get
            {
                return _wbToBeUpdated;
            }

            set
            {
                _wbToBeUpdated = value;
            }
        }

        /// <summary>
        /// Column headers stay hidden until GridDataSource is set. PopulateDataTable raises the
        /// change for this property in its finally block, so bindings re-read it after every
        /// redraw.
        /// </summary>
        internal System.Windows.Controls.DataGridHeadersVisibility ImportGridHeadersVisibility
        {
            get
            {
                if (GridDataSource == null)
                {
                    return DataGridHeadersVisibility.None;
                }

                return DataGridHeadersVisibility.Column;
            }
        }
        public DataTable GridDataSource
        {
            get
            {
                return _GridDataSource;
            }

            set
            {
                _GridDataSource = value;
                RaisePropertyChanged(nameof(GridDataSource));
            }
        }

        /// <summary>
        /// Gets or sets the import view model
        /// </summary>
        internal ViewModelImport ImportExcelView
        {
            get
            {
                return _ImportExcelView;
            }

            set
            {
                _ImportExcelView = value;
            }
        }

        public DisplayNoNetworkFoundUserControlViewModel DisplayNoNetworkFoundUserControlViewModel
        {
            get
            {
                return _DisplayNoNetworkFoundUserControlViewModel;
            }
        }
        #endregion

        #region Selection Changed

        public ObservableCollection<FilterProperties> AvailableFilters
        {
            get
            {
                return _filterItems;
            }

            set
            {
                _filterItems = value;
            }
        }


        #endregion
        /// <summary>
        /// This method is called when automatic property changed is not supported
        /// by the framework as in the case with collections
        /// </summary>
        internal void RaisePropertyChangedForCollections(string propName = null)
        {
            // A null name, the default, follows the INotifyPropertyChanged convention of
            // signalling that every property changed.
            RaisePropertyChanged(propName);
        }

        internal void ExcelFileGrid_BeginEdit(object sender, CellBeginEditEventArgs e)
        {
            // Runs under the workbook lock. CellBeginEditConditions turns the start of an edit on
            // a header cell into a sort of that column.
            WbToBeUpdated.WithLock(CellBeginEditConditions);
        }

        #region Private Methods

        /// <summary>
        /// Sorts the list of attribute value in the list based on the given property name
        /// in given sort order
        /// </summary>
        /// <param name="attribute"></param>
        /// <param name="sortProperty"></param>
        /// <param name="order"></param>
        /// <returns></returns>
        private DataTable SortData(PressureNetworkPartAttribute attribute, string sortProperty, SortOrder order = SortOrder.None)
        {
            // Sorts the shared ImportNetworkDataTable and returns the result as a new table, or
            // null when that table is missing or has no rows. The column name comes from the
            // attribute's Name, with the double-quote constant replaced by a space, plus the
            // header's second part (sortProperty) when present. With SortOrder.None, repeated
            // clicks on one column go Asc, Desc, Asc, and a click on a different column starts at
            // Asc again.
            DataView dataView = null;

            //Cashe the range so that in case of big dataset, will not be calculated again and again
            var cellsRange = WbToBeUpdated.ActiveWorksheet.UsedRange;

            DataTable dataTable = PressureNetworkAttributeUtility.ImportNetworkDataTable;
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                DataView dv = dataTable.DefaultView;

                string sortByProperty = string.Empty;
                AttributeDataType sortByPropertyDataType = AttributeDataType.StringAttribute;

                if (attribute != null)
                {
                    sortByPropertyDataType = attribute.DataType;
                    // Rebuilds the DataTable column name from its two parsed parts. The second
                    // part is the same header piece that SetUnits elsewhere receives as the source
                    // unit.
                    sortByProperty = attribute.Name.Replace(Constants.DoubleQuote, Constants.Space);
                    if (!string.IsNullOrWhiteSpace(sortProperty))
                    {
                        sortByProperty += Constants.Space + sortProperty;
                    }
                }

                // The size column is forced into a numeric sort, so values such as 9 and 10 order
                // by value rather than by their text.
                if (sortByProperty.ToLower() == Constants.size)
                {
                    sortByPropertyDataType = AttributeDataType.DoubleAttribute;
                }

                // An explicit direction from the caller wins and becomes the remembered direction
                // for the next toggle.
                if (order != SortOrder.None)
                {
                    dataView = dataTable.SortBy(sortByProperty, sortByPropertyDataType, order);
                    _sortOrder = order;
                }
                else if (!string.IsNullOrEmpty(_lastSortByProperty) && _lastSortByProperty == sortByProperty)
                {
                    // Same column as last time: flip the remembered direction and sort that way.
                    if (_sortOrder == SortOrder.Asc)
                    {
                        order = SortOrder.Desc;
                        _sortOrder = SortOrder.Desc;
                    }
                    else
                    {
                        order = SortOrder.Asc;
                        _sortOrder = SortOrder.Asc;
                    }
                    dataView = dataTable.SortBy(sortByProperty, sortByPropertyDataType, order);
                }
                else
                {
                    // New column: always start ascending, using the row comparer from
                    // Common.Compare with the column's data type.
                    _sortOrder = SortOrder.Asc;
                    dataView = dataTable.ToList(delegate (DataRow r1, DataRow r2) { return Common.Compare(r1, r2, sortByProperty, sortByPropertyDataType); }, sortByProperty, sortByPropertyDataType, _sortOrder);

                }
                // Remembered only when the table had rows, so clicks on an empty table don't
                // affect the toggle.
                _lastSortByProperty = sortByProperty;
            }

            // ToTable copies the view's rows in sorted order. Callers redraw from this copy, and
            // ImportNetworkDataTable keeps its reference.
            return dataView?.ToTable();
        }

        /// <summary>
        /// Creates list of pressure network attributes in the file
        /// </summary>
        /// <param name="dataTable">The source</param>
        /// <returns>List of attributes</returns>
        private List<PressureNetworkPartAttribute> GetImportAttributes(DataTable dataTable)
        {
            // Maps each DataTable column to an export property. The match uses the header's first
            // parsed part, case-insensitive, against either the Name with double quotes replaced
            // or the DisplayName with the bracket constant replaced. Columns with no match are
            // left out, so the list holds only recognised properties in column order. A read-only
            // Id attribute is always appended last. For columns Id, Length and Foo, for example,
            // the result is the Length attribute (if it exists) plus that Id entry.
            List<PressureNetworkPartAttribute> lstAttributes = new List<PressureNetworkPartAttribute>();

            foreach (DataColumn col in dataTable.Columns)
            {
                Tuple<string, string> colInfo = col.ColumnName.GetColumnInfoPressure();
                PressureNetworkPartAttribute attribute = Common.ExportPropertyList.FirstOrDefault(
                p => p.Name.Replace(Constants.DoubleQuote, Constants.Space).ToUpper().Equals(colInfo.Item1.ToUpper())
                || p.DisplayName.Replace(Constants.Square_Brackets, Constants.Space).ToUpper() == colInfo.Item1.ToUpper());
                if (attribute != null)
                {
                    lstAttributes.Add(attribute);
                }
            }

            // Add the Id column for pressure network
            lstAttributes.Add(new PressureNetworkPartAttribute()
            {
                Name = Constants.Id,
                DisplayName = Constants.Id,
                IsReadOnly = true
            });
            return lstAttributes;
        }

        private List<PressureNetworkPart> GetNetworkList(DataTable dataTable)
        {
            // Collects, in row order, the known parts whose id appears in the table's part id
            // column. Rows with an empty or non-numeric id, or an id not found in
            // Common.PressureNetworkPartList, are skipped. A table with no part id column gives an
            // empty list.
            List<PressureNetworkPart> lstPart = new List<PressureNetworkPart>();
            foreach (DataRow row in dataTable.Rows)
            {
                long partId;
                DataColumn dt = dataTable.GetPartIdColumn();
                if (dt != null)
                {
                    if (row[dt.ColumnName] != null && long.TryParse(row[dt.ColumnName].ToString(), out partId))
                    {
                        PressureNetworkPart part = Common.PressureNetworkPartList.FirstOrDefault(p => p.NetworkPartId == partId);
                        if (part != null)
                        {
                            lstPart.Add(part);
                        }
                    }
                }
            }
            return lstPart;
        }

        /// <summary>
        /// Populates the path of the last used pressure network excel sheet
        /// </summary>
        private void InitialisePressureNetworkPathData()
        {
            #region Initialise ProfileSheet Path

            // The path comes from the saved pressure network settings, not from the user. Nothing
            // is loaded unless the validity check returns a non-empty path.
            string path = Common.FilePathIsValid(UserSettings.Default.PipePlannerSettings.PressureNetworkSettings.ExcelFileName);
            if (path != string.Empty)
            {
                FileSelectedPath = path;
                FillSheetFromSelectedExcelFile(FileSelectedPath);

                // Cleared after the sheet list is rebuilt, so attribute snapshots and cached
                // sheets from a previously loaded file can't mix with the new file.
                PressureNetworkAttributeUtility.AttributesList.Clear();
                _SheetWithDataTable.Clear();

            }
            #endregion
        }

        private void FillSheetFromSelectedExcelFile(string filePath)
        {
            // Rebuilds ExcelSheets from the workbook's sheet names in workbook order, indexed from
            // 1, with every sheet unselected. An empty path empties the list. A path that yields
            // no sheet names leaves the old list in place. AttributesList is cleared in every
            // case.
            if (!string.IsNullOrEmpty(filePath))
            {
                List<string> sheetName = ExcelOperations.GetSheetNamesFromExcel(filePath);
                if (sheetName != null && sheetName.Count() > 0)
                {
                    ExcelSheets.Clear();

                    int n = 1;

                    foreach (var sn in sheetName)
                    {
                        Sheets sheet = new Sheets { SheetName = sn, IsSelected = false };
                        sheet.SetIndex(n);
                        ExcelSheets.Add(sheet);
                        n++;
                    }
                }
            }
            else
            {
                ExcelSheets.Clear();
            }
            PressureNetworkAttributeUtility.AttributesList.Clear();
        }

        /// <summary>
        /// merge the datatable of all selected sheet's
        /// </summary>
        /// <param name="UserSelection">The user selection</param>
        private void FillDataTableWithSelectedDataTables(object UserSelection)
        {
            try
            {
                // The result starts with only a string Id column set as primary key, so Merge
                // matches incoming rows by Id. If sheet A has Id 101 with Length and sheet B has
                // Id 101 with Material, the merge gives one row 101 with both columns. Columns not
                // yet present are added through MissingSchemaAction.Add. With preserveChanges
                // false, a later sheet's value replaces an earlier one in a shared column.
                DataTable FinalDataTable = new DataTable();
                DataColumn dc = FinalDataTable.Columns.Add(Constants.Id, typeof(string));
                FinalDataTable.PrimaryKey = new DataColumn[] { dc };

                //Adds all rows of the selected sheet's into FinalDataTable
                foreach (Sheets selectedSheet in ExcelSheets)
                {
                    if (selectedSheet.IsSelected)
                    {
                        //Runs only for one time for a sheet which has been selected,
                        //Puts the sheet's info in the Dictionary
                        if (!_SheetWithDataTable.ContainsKey(selectedSheet.SheetName))
                        {

                            // Only the first time a sheet is selected after the cache was cleared
                            // does it get read from disk and converted.
                            NormalizeExcelSheet(selectedSheet);
                        }
                        // Checked again because NormalizeExcelSheet adds nothing for a missing
                        // file, an empty sheet or a read error.
                        if (_SheetWithDataTable.ContainsKey(selectedSheet.SheetName))
                        {
                            DataTable ExcelDataTable = _SheetWithDataTable[selectedSheet.SheetName];
                            if (ExcelDataTable != null && ExcelDataTable.Rows.Count > 0)
                            {
                                try
                                {
                                    FinalDataTable.Merge(ExcelDataTable, false, MissingSchemaAction.Add);
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                    }
                }

                if (FinalDataTable != null)
                {
                    // Published to the shared table that sorting, refreshing and header clicks
                    // read later.
                    PressureNetworkAttributeUtility.ImportNetworkDataTable = FinalDataTable;

                    // The worksheet is redrawn under the workbook lock, because PopulateDataTable
                    // writes cells directly.
                    WbToBeUpdated.WithLock(delegate ()
                    {
                        PopulateDataTable(FinalDataTable);
                    });
                }
            }
            catch (Exception e)
            {
                ((AddIn)Commands.GetAddInConfiguration()).FileLogger.LogError($"File import failed with error '{e.Message}'");
            }
        }
        private void NormalizeExcelSheet(Sheets selectedSheet)
        {
            // Reads one sheet into a DataTable, caches it under its sheet name, then records
            // current part values for its rows through ConvertPropertyTitles. Any exception ends
            // the load for this sheet. The finally block closes the progress display whether the
            // load succeeds or fails.
            var noProgress = new ProgressEventArgs(true, false);
            ImportExcelView.UpdateProgressState(-1, ResourceOperations.ExcelDataLoadingHeading, ResourceOperations.ExcelDataLoadingMessage, true);
            try
            {
                if (System.IO.File.Exists(FileSelectedPath))
                {
                    int i = 0;
                    if (CheckIfWorkBookContainsSheetData(FileSelectedPath, selectedSheet.SheetName))
                    {
                        DataTable ExcelDataTable = ExcelOperations.GetDataFromExcelIntoDataTable(FileSelectedPath, selectedSheet.SheetName);
                        if (ExcelDataTable != null && ExcelDataTable.Rows.Count > 0)
                        {
                            if (!_SheetWithDataTable.Keys.Contains(selectedSheet.SheetName))
                            {
                                _SheetWithDataTable.Add(selectedSheet.SheetName, ExcelDataTable);
                                ConvertPropertyTitles(ExcelDataTable);
                            }
                            // i is 0 on this first and only pass, so the reported value is 0.
                            ImportExcelView.UpdateProgressState(20 * i++, ResourceOperations.ExcelDataLoadingHeading, ResourceOperations.ExcelDataLoadingMessage, true);
                        }

                    }

                }
                // This final value is reported whether or not the sheet had data.
                ImportExcelView.UpdateProgressState(90, ResourceOperations.ExcelDataLoadingHeading, ResourceOperations.ExcelDataLoadingMessage, true);
            }
            catch (Exception e)
            {
                return;
            }
            finally
            {
                ImportExcelView.FinishProgress();
            }
        }

        private bool CheckIfWorkBookContainsSheetData(string filePath, string name)
        {
            // Opens the workbook from disk on each call and looks the sheet up by name through
            // SpreadsheetGear's Worksheets collection.
            return SpreadsheetGear.Factory.GetWorkbook(filePath).Worksheets[name].HasData();
        }

        private void ConvertPropertyTitles(DataTable ExcelDataTable)
        {
            if (ExcelDataTable == null)
            {
                return;
            }
            // Records, in PressureNetworkAttributeUtility.AttributesList, the current values for
            // every known part and recognised attribute that appear in the imported sheet.
            // PopulateDataTable later compares imported cells against these records. Nothing
            // removes earlier entries here, so the callers clear the list before a fresh load.
            int rowsCount = ExcelDataTable.Rows.Count;
            int t = 1;
            var prgArg = new ProgressEventArgs(true, false);

            // Get the column info
            var headers = ExcelDataTable.GetHeaderInfo();
            // Only the first part of each parsed header is used to match attributes. The unit-like
            // second part plays no role in the lookup.
            List<string> columns = headers.Select(h => h.Item1).ToList();

            // Get a list of attribute in the import file
            List<PressureNetworkPartAttribute> attributes
                = Common.ExportPropertyList.Where(a => columns.Contains(a.Name.Replace(Constants.DoubleQuote, Constants.Space).ToUpper())
                || columns.Contains(a.DisplayName.Replace(Constants.Square_Brackets, Constants.Space).ToUpper())).ToList();

            // Create list of attributes with values
            List<AttributeValue> importAttributevaules =
                PressureNetworkAttributeUtility.GetAttributesValue(Common.PressureNetworkPartList.Where(p => ExcelDataTable.Rows.GetPartRowById(p.NetworkPartId) != null).ToList(), attributes);

            // Values are fetched once, in bulk, only for parts whose id occurs in some row. The
            // loop below then just picks records out of that result.
            for (int i = 0; i < ExcelDataTable.Rows.Count; i++)
            {
                // Id is a generally a unique filed present in the file, using it as unique identifier for the data rows
                long partId;
                // Reads the column named by Constants.Id directly. A sheet without that column
                // throws here, and the catch in NormalizeExcelSheet ends that sheet's load after
                // it has already been cached.
                object value = ExcelDataTable.Rows[i][Constants.Id];
                if (value != null && !string.IsNullOrEmpty(value.ToString()) && long.TryParse(value.ToString(), out partId))
                {
                    PressureNetworkPart part = Common.PressureNetworkPartList.FirstOrDefault(x => x.NetworkPartId == partId);
                    for (int j = 0; j < columns.Count(); j++)
                    {
                        string columnName = columns[j];

                        // Find the attribute based on the header information
                        PressureNetworkPartAttribute attribute = attributes.FirstOrDefault(
                            p => p.Name.Replace(Constants.DoubleQuote, Constants.Space).ToUpper() == columnName.ToUpper()
                            || p.DisplayName.Replace(Constants.Square_Brackets, Constants.Space).ToUpper() == columnName.ToUpper());
                        if (attribute != null)
                        {
                            // Attribute found, the data for the specific network part id and specific attribute
                            AttributeValue attributeValue = importAttributevaules.FirstOrDefault(a => a.PartId == partId && a.AttributeId == attribute.Id && a.AttributeName.ToUpper() == attribute.DisplayName.ToUpper());

                            if (attributeValue != null)
                            {
                                PressureNetworkAttributeUtility.AttributesList.Add(attributeValue);
                            }

                        }
                    }

                    // Progress counts only rows with a numeric Id. With 4 such rows out of 4 it
                    // reports 25, 50, 75 and 100. If some rows lack an Id, it stops below 100.
                    ProgressReporter.RaiseProgressEvent(prgArg, ResourceOperations.ExcelFileFillHeading, ResourceOperations.ExcelDataLoadingMessage, (t++ * 100) / rowsCount);
                }
            }
        }

        private void PopulateDataTable(DataTable dataTable)
        {
            try
            {

                // Cleared first, so a null or empty table leaves a blank worksheet instead of
                // stale cells.
                WbToBeUpdated.ActiveWorksheet.Cells.Clear();

                if (dataTable == null || dataTable.Rows.Count == 0)
                {
                    return;
                }

                int rowsCount = dataTable.Rows.Count;
                int t = 1;
                // Add headers in respectiver column index of active sheet

                // Create logic to add respective header according to the added property
                List<PressureNetworkPartAttribute> attributes = GetImportAttributes(dataTable);


                // Without a part id column no row can be placed, so the worksheet is left cleared.
                DataColumn dataColumn = dataTable.GetPartIdColumn();
                if (dataColumn == null)
                {
                    return;
                }

                // Worksheet row r+1 holds the r-th row that has a numeric part id, and row 0 holds
                // the headers. cIndex counts only columns whose header Name matches an attribute,
                // so unmatched columns are packed out. For columns Id, Foo and Length, Id lands in
                // worksheet column 0 and Length in column 1.
                int cIndex = 0;
                int rowIndex = 0;

                foreach (DataRow dataRow in dataTable.Rows)//all rows defined in the dataset
                {
                    long partId;
                    if (dataRow[dataColumn.ColumnName] != null && long.TryParse(dataRow[dataColumn.ColumnName].ToString(), out partId))
                    {
                        cIndex = 0;
                        foreach (DataColumn column in dataTable.Columns)
                        {
                            string columnName = column.ColumnName;

                            var colInfo = column.ColumnName.GetColumnInfoPressure();
                            // Matches on Name only, unlike GetImportAttributes, which also accepts
                            // DisplayName. A column kept there through its display name alone is
                            // therefore not drawn here.
                            PressureNetworkPartAttribute attribute = attributes.FirstOrDefault(
                                            p => p.Name.Replace(Constants.DoubleQuote, Constants.Space).ToUpper().Equals(colInfo.Item1.ToUpper()));
                            if (attribute != null)
                            {
                                // Headers are written while the first accepted data row is drawn,
                                // so they appear only if at least one row has a numeric id.
                                if (rowIndex == 0)
                                {
                                    string header = columnName;
                                    WbToBeUpdated.ActiveWorksheet.Cells[0, cIndex].Value = header;//Add headers in active worksheet from DataTable
                                    Common.SetupCellStyle(WbToBeUpdated.ActiveWorksheet.Cells[rowIndex, cIndex]);
                                }


                                // Identifies the actual part based on the unique identifier (In this case 'Id')
                                PressureNetworkPart part = Common.PressureNetworkPartList.FirstOrDefault(p => p.NetworkPartId == partId);

                                // Set the cell at the corresponding row
                                Common.FillOrUpdateCell(WbToBeUpdated.ActiveWorksheet.Cells[rowIndex + 1, cIndex], attribute.GetAsPropertyItem(), dataRow[column.ColumnName] != null ? dataRow[column.ColumnName].ToString() : string.Empty, part != null);


                                // If the row info is coming from the file, i.e. If the network part is there in the active file
                                // then we need to show the changed info in the table to alert the user
                                if (part != null && attribute.DisplayName.ToLower() != Constants.size)
                                {
                                    // Retrieve the attribute information of the part from PressureNetworkAttributeUtility.AttributesList
                                    // by comparing the part Id and the attribute Id

                                    AttributeValue attributeValue = null;
                                    // Looks up the snapshot taken in ConvertPropertyTitles for
                                    // this part and attribute. A missing snapshot counts as a
                                    // difference below.
                                    if (part != null)
                                    {
                                        attributeValue = PressureNetworkAttributeUtility.AttributesList.FirstOrDefault(
                                            a => a.PartId == part.NetworkPartId && a.AttributeId == attribute.Id);
                                    }

                                    string colorWhite = dataRow[column.ColumnName].ToString();

                                    bool isColorWhite = false;
                                    bool convertedValue = false;

                                    if (attribute.UnitType != UnitType.None)
                                    {
                                        string actual = attributeValue?.Value;
                                        if (attribute.UnitType == UnitType.Angle)
                                        {
                                            colorWhite = Common.SetUnits(colorWhite, colInfo.Item2, attribute.UnitType);
                                            if (!string.IsNullOrWhiteSpace(colorWhite))
                                            {
                                                // Angles allow a difference of up to |imported| ×
                                                // 0.0001, with the drawing value converted from
                                                // PropUnitConverter.AngleDefault. An imported 45
                                                // gives a tolerance of 0.0045, so a drawing value of
                                                // 45.003 counts as equal.
                                                double angle = Math.Abs(Convert.ToDouble(colorWhite) * 0.0001);

                                                if (!string.IsNullOrWhiteSpace(actual))
                                                {
                                                    actual = Common.SetUnits(actual, PropUnitConverter.AngleDefault, attribute.UnitType);
                                                    if (Math.Abs(Convert.ToDouble(colorWhite) - Convert.ToDouble(actual)) <= angle)
                                                    {
                                                        isColorWhite = true;
                                                    }
                                                    convertedValue = true;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            colorWhite = Common.SetUnits(colorWhite, colInfo.Item2, attribute.UnitType);
                                            if (!string.IsNullOrWhiteSpace(colorWhite))
                                            {
                                                // Other units allow only |imported| × 1e-10, so 100
                                                // tolerates a difference of 1e-8. The drawing value
                                                // is compared as it is, without conversion.
                                                double number = Math.Abs(Convert.ToDouble(colorWhite) * 0.0000000001);
                                                if (!string.IsNullOrWhiteSpace(actual))
                                                {
                                                    if (Math.Abs(Convert.ToDouble(colorWhite) - Convert.ToDouble(actual)) <= number)
                                                    {
                                                        isColorWhite = true;
                                                    }
                                                    convertedValue = true;
                                                }
                                            }
                                        }
                                    }
                                    // The cell is marked when a numeric comparison was made and
                                    // fell outside the tolerance. Without a numeric comparison, it
                                    // is marked when there is no snapshot, or when the snapshot
                                    // text differs from the (possibly converted) imported text.
                                    if ((!isColorWhite && convertedValue) || (!convertedValue && (attributeValue == null || dataRow[column.ColumnName] == null || attributeValue.Value != colorWhite)))
                                    {
                                        WbToBeUpdated.ActiveWorksheet.Cells[rowIndex + 1, cIndex].Font.Color = SpreadsheetGear.Color.FromArgb(76, 153, 76);//this will update the font color of the cell
                                    }
                                }
                                WbToBeUpdated.ActiveWorksheet.Cells[rowIndex + 1, cIndex].EntireColumn.AutoFit();//this will autofit the data as per column width
                                cIndex++;
                            }
                        }
                        rowIndex++;
                        // Progress here runs up to 50. With 10 drawn rows it reports 5, 10, … 50.
                        ImportExcelView.UpdateProgressState((t++ * 50) / rowsCount, ResourceOperations.ExcelDataLoadingHeading, ResourceOperations.ExcelDataLoadingMessage, true);
                    }
                }

            }
            catch (Exception e)
            {
                this.ExceptionHandler.Show(e, "Error in filling the grid", this.WindowHandle);
            }
            finally
            {
                // Runs on success, on an early return and after an error, so the progress display
                // always closes and the header visibility is re-read.
                ImportExcelView.FinishProgress();
                RaisePropertyChanged(nameof(ImportGridHeadersVisibility));
            }
        }

        /// <summary>
        /// Iterate the existing table and updates the peroperties value accordingly
        /// </summary>
        /// <param name="dataTable">The source</param>
        internal void ApplyChanges(DataTable dataTable)
        {
            try
            {
                // Writes the table's values onto the parts inside one transaction on the locked
                // active document. If any part throws, the exception leaves the using block before
                // Commit, and the transaction is disposed uncommitted, so no part is changed. The
                // outer catch then shows the error, and the window stays open. On success, one
                // message reports whether any attribute was written, and the import window closes.
                List<PressureNetworkPartAttribute> attributes = GetImportAttributes(dataTable);
                bool updated = false;

                // Create list of property that are added to worksheet
                List<PropertyItem> propertyItemsAddedToWorkbook = new List<PropertyItem>();
                attributes.ForEach(a => propertyItemsAddedToWorkbook.Add(a.GetAsPropertyItem()));

                List<PressureNetworkPart> lstPart = GetNetworkList(dataTable);

                DataColumn idColumn = dataTable.GetPartIdColumn();
                if (idColumn == null)
                {
                    return;
                }

                if (dataTable != null && dataTable.Rows.Count > 0)
                {
                    // When the columns include the property item with Id 120, connections are set
                    // through Common.SetConnectionBasedOnConnectingPart first. If that returns
                    // false, the method stops before any transaction starts.
                    if (propertyItemsAddedToWorkbook.Any(p => p.Id == 120) && !Common.SetConnectionBasedOnConnectingPart(dataTable, lstPart, Common.PressureNetworkPartList))
                    {
                        return;
                    }

                    using (Common.GetActiveDocument().LockDocument())
                    {
                        using (AcDbCs.Transaction trans = Common.GetActiveDocument().Database.TransactionManager.StartTransaction())
                        {
                            foreach (DataRow dataRow in dataTable.Rows)//all rows defined in the dataset
                            {
                                long id = 0;
                                // A missing or non-numeric Id leaves id at 0, and the row is
                                // skipped unless a known part has that id.
                                long.TryParse(Convert.ToString(dataRow[Constants.Id]), out id);
                                PressureNetworkPart part = Common.PressureNetworkPartList.Where(x => x.NetworkPartId == id).FirstOrDefault();

                                if (part != null)
                                {
                                    try
                                    {
                                        //get the pipe type
                                        var networkType = NetworkType.PressurePipe;

                                        AcDbCs.DBObject dbObject = Common.GetDbObject(part.NetworkPartId, trans);
                                        // The part kind comes from the runtime type name of the
                                        // opened object. A name other than PressureFitting or
                                        // Appurtenance is treated as a pressure pipe. The kind
                                        // limits which attributes can be written.
                                        switch (dbObject.GetType().Name.ToString())
                                        {
                                            case "PressureFitting":
                                                networkType = NetworkType.PressureFitting;
                                                break;
                                            case "Appurtenance":
                                                networkType = NetworkType.PressureAppurtenance;
                                                break;
                                            default:
                                                networkType = NetworkType.PressurePipe;
                                                break;
                                        }

                                        foreach (DataColumn column in dataTable.Columns)
                                        {
                                            string columnName = column.ColumnName;
                                            var colInfo = column.ColumnName.GetColumnInfoPressure();
                                            columnName = colInfo.Item1;
                                            // Only writable attributes for this kind, or for both
                                            // kinds, qualify. Name is compared in upper case
                                            // against the header after its unit suffix, brackets
                                            // and special characters are removed and it is
                                            // normalized. DisplayName is compared in upper case
                                            // against the header's first part as parsed.
                                            PressureNetworkPartAttribute attribute = Common.ExportPropertyList.Where(
                                                x => !x.IsReadOnly
                                                && (x.PressureNetworkType == networkType || x.PressureNetworkType == NetworkType.Both)
                                                && (x.Name.ToUpper().Equals(columnName.RemoveUnitSuffix().RemoveBrackets().RemoveSpecialCharacters().Trim().NormalizePropertyName())
                                                || x.DisplayName.Replace(Constants.Square_Brackets, Constants.Space).ToUpper().Equals(columnName))
                                                ).FirstOrDefault();

                                            if (attribute != null)
                                            {
                                                string value = dataRow[column.ColumnName].ToString();
                                                if (attribute.UnitType != UnitType.None)
                                                {
                                                    // The cell text is converted from the header's unit
                                                    // before it is handed to the part.
                                                    value = Common.SetUnits(value, colInfo.Item2, attribute.UnitType);
                                                }
                                                PressureNetworkAttributeUtility.SetAttributeValuesOnPart(dbObject, trans, attribute, value, true);
                                                // Set as soon as any matching attribute is written,
                                                // even if the value equals the current one, which
                                                // decides the success message shown later.
                                                updated = true;
                                            }
                                        }
                                    }
                                    catch (System.Exception)
                                    {
                                        throw;
                                    }
                                }
                            }
                            // The commit happens once the loop ends without a failed part.
                            trans.Commit();
                        }
                        if (updated)
                        {
                            MessageHandler.ShowMessage(ResourceOperations.UpdateNetworkSuccessful, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageHandler.ShowMessage(ResourceOperations.DataNoChnageToUpdate, MessageBoxIcon.Information);
                        }
                        ImportExcelView.Window.Close();
                    }



                }
                else
                {
                    // An empty table skips the transaction and reports that there is nothing to
                    // update.
                    MessageHandler.ShowMessage(ResourceOperations.DataNoChnageToUpdate, MessageBoxIcon.Information);
                }
            }
            catch (Exception e)
            {
                this.ExceptionHandler.Show(e, "Failed to apply changes to the file.", this.WindowHandle);
            }
        }
        #endregion

        #region Command Methods

        internal void RefreshDataGrid()
        {
            // Redraws the worksheet under the workbook lock from the shared
            // ImportNetworkDataTable.
            WbToBeUpdated.WithLock(RefreshDataGridActions);
        }

        /// <summary>
        /// method to execute the logic for button click
        /// </summary>
        private void ExecuteButtonClickFileupload(object param)
        {
            // Reloads the workbook path stored in settings, not a path passed in, then raises a
            // change for every property so all bindings refresh. The progress display is closed in
            // every case.
            ImportExcelView.UpdateProgressState(-1, "Loading Excel File", "Loading the sheets of the selected Excel file.", false);
            try
            {
                InitialisePressureNetworkPathData();
                RaisePropertyChanged(null);
            }
            catch (Exception ex)
            {
                this.ExceptionHandler.Show(ex, "Failed to import attributes from excel file.", this.WindowHandle);
            }
            finally
            {
                ImportExcelView.FinishProgress();
            }
        }

        /// <summary>
        /// method to execute the logic for button click
        /// </summary>
        private bool CanExecuteButtonClickFileupload(object param)
        {
            // The upload command is enabled only once FileSelectedPath holds a value.
            return !string.IsNullOrEmpty(FileSelectedPath);
        }

        /// <summary>
        /// Command to excute logic for the sheet selection
        /// </summary>
        private void ExecuteCheckBoxCheckedListSheetsCommand(object UserSelection)
        {
            // Reloading the sheet list rebuilds every Sheets entry unselected, so the selected
            // sheet names are captured first and restored by name afterwards. A sheet that no
            // longer exists in the file drops out of the selection. Both caches are cleared so
            // every selected sheet is read again from disk, and the attribute snapshots are
            // rebuilt without duplicates.
            if (!File.Exists(FileSelectedPath))
            {
                MessageHandler.ShowMessage(ResourceOperations.InvalidExcelFileErrorMessage, MessageBoxIcon.Error);
                return;
            }

            var selectedSheets = ExcelSheets.Where(sheet => sheet.IsSelected).Select(s => s.SheetName).ToList();

            FillSheetFromSelectedExcelFile(FileSelectedPath);

            WbToBeUpdated.WithLock(delegate ()
            {
                // The worksheet is cleared before the merge, so if no selected sheet has data the
                // grid ends up empty.
                WbToBeUpdated.ActiveWorksheet.Cells.Clear();
            });

            PressureNetworkAttributeUtility.AttributesList.Clear();
            _SheetWithDataTable.Clear();

            ExcelSheets.Where(sheet => selectedSheets.Any(sheetName => sheet.SheetName == sheetName)).ToList().ForEach(sheet => sheet.IsSelected = true);

            // Merges the restored selection and redraws the grid.
            FillDataTableWithSelectedDataTables(null);
        }
        #endregion
        /// <summary>
        /// Adds a pressure network to the ComboBox
        /// </summary>
        /// <param name="networkInfo"></param>
        private void AddItemToPressureNetwork(NetworkInfo networkInfo)
        {
            // Adding to the ObservableCollection raises a collection change, so a bound ComboBox
            // shows the new entry without a property notification.
            PressureNetworks.Add(networkInfo);
        }
        #region Commands
        public AddInRelayCommand ButtonClickFileuploadCommand { get; set; }
        public AddInRelayCommand RefreshDatagridCommand { get; set; }
        public AddInRelayCommand CheckBoxCheckedListSheetsCommand { get; set; }
        #endregion

        #region Private Methods

        private void CellBeginEditConditions()
        {
            // Acts only on row 0 within the used column range, so starting an edit on a header
            // cell sorts by that column. Data cells don't trigger any sort. The header's first
            // part is normalized and compared, case-insensitively, with each property Name after
            // double quotes are replaced.
            if (WbToBeUpdated.ActiveCell.Column < WbToBeUpdated.ActiveWorksheet.UsedRange.ColumnCount && WbToBeUpdated.ActiveCell.Row == 0)
            {
                var columnName = WbToBeUpdated.ActiveCell.Value.ToString();
                var colInfo = columnName.GetColumnInfoPressure();
                var attribute = Common.ExportPropertyList.FirstOrDefault(p => p.Name.Replace(Constants.DoubleQuote, Constants.Space).ToLower() == colInfo.Item1.NormalizePropertyName().ToLower());
                if (attribute != null)
                {
                    DataTable dataTable = PressureNetworkAttributeUtility.ImportNetworkDataTable;
                    try
                    {
                        // If SortData throws, the finally block redraws the unsorted shared table
                        // and the exception still propagates. If SortData returns null, nothing is
                        // redrawn.
                        dataTable = SortData(attribute, colInfo.Item2);
                    }
                    finally
                    {
                        if (dataTable != null)
                        {
                            PopulateDataTable(dataTable);
                        }
                    }
                }
            }
        }

        private void RefreshDataGridActions()
        {
            // A null shared table just clears the worksheet, because PopulateDataTable clears the
            // cells before it checks for data.
            PopulateDataTable(PressureNetworkAttributeUtility.ImportNetworkDataTable);
        }
        #endregion
    }
}
