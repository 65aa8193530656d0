/*
 * Lets a user load sheets from a spreadsheet file, view their merged rows in a SpreadsheetGear
 * workbook view with each cell coloured against the active drawing, and write the values back onto
 * gravity pipe network parts; pressure networks go to a separate child view model. ReadSheetNames
 * fills ExcelSheets, and LoadSelectedSheets reads each selected sheet once, caching it per sheet
 * name and collecting drawing values into AttributeUtility.AttributeFullList. It merges the rows
 * on ID into AttributeUtility.AttributeDataTable, which CreateSpreadSheet renders, sorting
 * re-renders as a copy and ImportDataToDrawing writes back in one transaction. These shared lists
 * are cleared whenever the file is reloaded.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.Analytics.Shared.Models;
using TELBEZO.Authentication.AddIns;
using TELBEZO.Authentication.Shared;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.CIM.PipePlanner.Extension;
using TELBEZO.CIM.PipePlanner.ViewModels.UserControls;
using TELBEZO.Licensing.Client2;
using TELBEZO.Util.DebugTools;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.Commands;
using TELBEZO.Wpf.Shared.Licensing;
using SpreadsheetGear.Windows.Controls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Threading;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using DataColumn = System.Data.DataColumn;
using DataRow = System.Data.DataRow;
using DataTable = System.Data.DataTable;
using Document = Autodesk.AutoCAD.ApplicationServices.Document;
using SortOrder = TELBEZO.CIM.PipePlanner.Enums.SortOrder;

namespace TELBEZO.CIM.PipePlanner
{
    /// <summary>
    /// View model of the import window
    /// </summary>
    internal class ViewModelImport : CivilMainViewModelBase
    {
        #region Private Fields

        /// <summary>
        /// Exposed read-only through Window; ImportDataToDrawing closes it once a write attempt has
        /// finished.
        /// </summary>
        Window _Window1 = null;
        ObservableCollection<FilterProperties> _originalFilterProperties;
        private ObservableCollection<Sheets> _excelsheets;

        private ObservableCollection<NetworkInfo> _pipeNetworks;
        private List<NetworkInfo> _networks;
        /// <summary>
        /// Cache of parsed sheets keyed by sheet name. An entry is added only for a sheet that
        /// yielded at least one row, and the whole cache is emptied whenever the file is reloaded,
        /// so stale sheet data is never merged with a new file.
        /// </summary>
        Dictionary<string, DataTable> _dataTableCollection;
        /// <summary>
        /// Sort key used on the previous header click; together with _sortingOrder it decides
        /// whether the next click on the same column flips the direction.
        /// </summary>
        private string _lastSortingColumn;
        private SortOrder _sortingOrder;
        private string _pathFileSelected;
        private DataTable _gridDataSource;
        private DataTable _gridDataSourceWithOutFormat;
        /// <summary>
        /// Every write to this view in the shown code runs inside WithLock on the view, so the
        /// control is not redrawn against a half-written sheet.
        /// </summary>
        private WorkbookView _workbookView;
        private bool _anyPipeNetworkAvailable;
        private PipeNetworkType _pipeNetworkType;
        /// <summary>
        /// Receives the table and does the drawing update when the pressure network tab is active;
        /// CheckDataTableRowExist also asks its own workbook view for rows.
        /// </summary>
        private readonly PressureNetworkImportUserControlViewModel _networkImportUserControlViewModel;
        private readonly DisplayNoNetworkFoundUserControlViewModel _displayNoNetworkFoundUserControlViewModel;

        #endregion Private Fields
        public Window Window => _Window1;
        public ObservableCollection<FilterProperties> FilterPropertiesCollection { get => _originalFilterProperties; set => _originalFilterProperties = value; }

        #region Public Properties

        /// <summary>
        /// To display list of Excel sheets
        /// </summary>
        public ObservableCollection<Sheets> ExcelSheets { get => _excelsheets; set => _excelsheets = value; }

        /// <summary>
        /// To display list of network of selected tin surface
        /// </summary>
        public ObservableCollection<NetworkInfo> PipeNetworks { get => _pipeNetworks; set => _pipeNetworks = value; }
        /// <summary>
        /// Gets or sets Workbook View to be updated
        /// </summary>
        private WorkbookView WbToBeUpdated { get => _workbookView; set => _workbookView = value; }

        /// <summary>
        /// To display Excel data in the grid
        /// </summary>
        public DataTable GridDataSource
        {
            get => _gridDataSource;
            set
            {
                _gridDataSource = value;
                RaisePropertyChanged("GridDataSource");
            }
        }
        /// <summary>
        /// To display Excel data in the spread
        /// </summary>
        public DataTable GridDataSourceWithoutFormat
        {
            get => _gridDataSourceWithOutFormat;
            set
            {
                _gridDataSourceWithOutFormat = value;
                RaisePropertyChanged("GridDataSourceWithoutFormat");
            }
        }
        /// <summary>
        /// To get the file path of selected excel file
        /// </summary>
        public string FileSelectedPath
        {
            get => _pathFileSelected;
            set
            {
                _pathFileSelected = value;
                RaisePropertyChanged("FileSelectedPath");
            }
        }
        /// <summary>
        /// To set the visibility property of the column header
        /// </summary>
        public DataGridHeadersVisibility ImportGridHeadersVisibility
        {
            // Column headers are hidden until a data source is assigned, so an empty grid shows no
            // header strip.
            get => GridDataSource == null ? DataGridHeadersVisibility.None : DataGridHeadersVisibility.Column;
        }
        /// <summary>
        /// get or set if any pipe network is available in the DWG
        /// </summary>
        public bool AnyPipeNetworkAvailable
        {
            get => _anyPipeNetworkAvailable;
            set
            {
                _anyPipeNetworkAvailable = value;
                RaisePropertyChanged("AnyPipeNetworkAvailable");
            }
        }
        /// <summary>
        /// get the selected tabItem selected in network select
        /// </summary>
        public PipeNetworkType SelectedNetworkTabIndex
        {
            get => _pipeNetworkType;
            set
            {
                _pipeNetworkType = value;
                RaisePropertyChanged("SelectedNetworkTabIndex");
            }
        }
        #endregion Public Properties

        public PressureNetworkImportUserControlViewModel PressureNetworkImportUserControlViewModel { get => _networkImportUserControlViewModel; }

        public DisplayNoNetworkFoundUserControlViewModel DisplayNoNetworkFoundUserControlViewModel { get => _displayNoNetworkFoundUserControlViewModel; }

        /// <summary>
        /// This function sets the initial values when the window is loaded
        /// </summary>
        internal void InitialValues()
        {
            // Licensing runs first; when no licence is acquired it throws, so the analytics
            // session below is never started.
            InitialiseLicense();

            AnalyticsData();
            
        }
        /// <summary>
        /// theis method capture the analytics data
        /// </summary>
        private void AnalyticsData()
        {
            // The installed product version is read once and used for both the app and product
            // records of the session.
            string toolVersionNumber = ProductInformation.GetInstalledTELBEZOProductVersion(AddIn.Environment.AddInAssemblyDirectory);
            var telbezoAppInfo = new TelbezoAppInfo(AddIn.Environment.ToolId, AddIn.Environment.ApplicationDisplayName, toolVersionNumber);
            var telbezoProductInfo = new TelbezoProductInfo(AddIn.Environment.ProductData.Id, AddIn.Environment.ProductData.Name, toolVersionNumber);
            var autoDeskAppInfo = new AutodeskAppInfo(AddIn.AutodeskEnvironment.VersionNumber, AddIn.AutodeskEnvironment.SubVersionNumber, AddIn.AutodeskEnvironment.VersionBuild, AddIn.AutodeskEnvironment.Language);
            TelbezoUserInfo telbezoUserInfo = null;
            // User details are optional: if sign-in lookup throws, the session below is still
            // started with a null user record.
            try
            {
                var otcAddInAuthentication = new AddInAuthentication(Common.GetCurrentDocument(), AuthenticationEnvironment.Production);
                var user = otcAddInAuthentication.GetSignedInUser();
                var organizationInfo = new TelbezoOrganizationInfo(user.OrganizationId, user.OrganizationName);
                telbezoUserInfo = new TelbezoUserInfo(user.Id, user.Email, user.DisplayName, organizationInfo);
            }
            catch
            {
                telbezoUserInfo = null;
            }
            // An analytics failure is ignored so it cannot stop the window from loading.
            try
            {
                base.StartAnalyticsSession(telbezoAppInfo, telbezoProductInfo, autoDeskAppInfo, telbezoUserInfo);
            }
            catch
            {
            } 
        }
        #region Client Licensing

        /// <summary>
        ///     This function will go through the licencing process
        /// </summary>
        void InitialiseLicense()
        {
            // The three trailing true flags and the window handle are passed straight to the base
            // InitializeLicensing; their meaning is defined there.
            InitializeLicensingRequest request = new InitializeLicensingRequest(
            AddIn.AutodeskEnvironment.Language,
            AddIn.AutodeskEnvironment.VersionBuild,
            AddIn.AutodeskEnvironment.VersionNumber,
            Assembly.GetExecutingAssembly(),
            WindowHandle,
            AddIn.Environment.AddInAssemblyDirectory,
            AddIn.Environment.ToolId,
            true,
            true,
            true
            );


            var resp = this.InitializeLicensing(request);
            // Without an acquired licence the window's initialisation is aborted by the exception.
            if (!resp.LicenseAcquired)
            {
                //didn't get a license
                throw new LicenseNotFoundException();
            }

        }


        #endregion

        #region RelayCommand

        public AddInRelayCommand ButtonClickFileuploadCommand { get; set; }

        public AddInRelayCommand CheckBoxCheckedListSheetsCommand { get; set; }

        public AddInRelayCommand CheckBoxCheckedPipeNetWorkCommand { get; set; }

        public AddInRelayCommand HelpCommand { get; set; }

        public AddInRelayCommand ButtonClickCancelCommand { get; set; }

        public LicensedAddInRelayCommand ButtonClickImportCommand { get; set; }

        public LicensedAddInRelayCommand RefreshDatagridCommand { get; set; }

        #endregion
        #region method

        private void ButtonClickFileupload(object parameter)
        {
            // Reloading needs the file to still exist on disk; otherwise an error message is shown
            // and nothing is cleared.
            if (!File.Exists(FileSelectedPath))
            {
                MessageHandler.ShowMessage(LocalizationFallback.GetTranslation(LocalizationKey.EXCEL_FILE_NOT_FOUND.ToString()), MessageBoxIcon.Error);
                return;
            }
            //Storing the selected sheets
            var selectedSheets = (from sheet in ExcelSheets where sheet.IsSelected select sheet.SheetName).ToList();

            ReadSheetNames(FileSelectedPath);

            // The visible sheet is emptied first so that no cells from the previous load remain if
            // the new load yields fewer rows or columns.
            WbToBeUpdated.WithLock(() =>
            {
                WbToBeUpdated.ActiveWorksheet.Cells.Clear();
            });
            // Both caches are cleared so every selected sheet is read again from the changed file
            // rather than served from memory.
            AttributeUtility.AttributeFullList.Clear();
            _dataTableCollection.Clear();

            // Selection is restored by matching names; a previously selected sheet that no longer
            // exists in the file is simply dropped.
            ExcelSheets.Where(sheet => selectedSheets.Any(sheetName => sheet.SheetName == sheetName)).ToList().ForEach(sheet => sheet.IsSelected = true);

            // Reads and renders the restored selection; the parameter is not used by
            // LoadSelectedSheets.
            LoadSelectedSheets(null);
        }

        /// <summary>
        /// Reads the selected sheets, merges their data and shows it in the spread sheet
        /// </summary>
        /// <param name="parameter"></param>
        private void LoadSelectedSheets(object parameter)
        {
            try
            {
                //Reading data from all the selected sheets and merging all the data into one DataTable
                DataTable finalDataTable = null;
                // The merged table is keyed on ID so that rows from different sheets for the same
                // part collapse into one. For example, sheet A with ID 5 and column X plus sheet B
                // with ID 5 and column Y give a single row 5 holding both X and Y.
                finalDataTable = new DataTable();
                var idcolumn = finalDataTable.Columns.Add("ID", typeof(string));
                finalDataTable.PrimaryKey = new DataColumn[] { idcolumn };

                // Sheets are merged in list order; with preserveChanges false a later sheet's
                // value for the same ID and column replaces an earlier one.
                foreach (Sheets sheet in ExcelSheets)
                {
                    if (sheet.IsSelected)
                    {
                        // A sheet is read from the file only the first time it is selected; later
                        // calls reuse the cached table.
                        if (!_dataTableCollection.ContainsKey(sheet.SheetName))
                        {
                            ReadDataFromSelectedSheet(sheet);
                        }
                        // Checked again because the read adds nothing for an empty sheet or one
                        // that cannot be parsed, in which case the sheet contributes no rows.
                        if (_dataTableCollection.ContainsKey(sheet.SheetName))
                        {
                            var dataTable = _dataTableCollection[sheet.SheetName];
                            if (dataTable != null && dataTable.Rows.Count > 0)
                            {
                                try
                                {
                                    // MissingSchemaAction.Add lets each sheet bring in columns the
                                    // merged table does not have yet; if a merge throws, that
                                    // sheet is left out and the remaining sheets still merge.
                                    finalDataTable.Merge(dataTable, false, MissingSchemaAction.Add);
                                }
                                catch (Exception)
                                {
                                }

                            }
                        }
                    }

                }
                if (finalDataTable != null)
                {
                    // Stored in shared state because reloading, sorting and writing to the drawing
                    // all read the merged table from here rather than from this method.
                    AttributeUtility.AttributeDataTable = finalDataTable;
                    WbToBeUpdated.WithLock(() =>
                    {
                        CreateSpreadSheet(finalDataTable);
                    });
                }
            }
            catch (Exception ex)
            {
                Commands.GetAddIn().FileLogger.LogError(string.Format(LocalizationFallback.GetTranslation(LocalizationKey.LOAD_EXCEPTION.ToString()), ex.Message));
            }
        }

        /// <summary>
        /// To Read data from the selected sheets and store it in the dictonary
        /// </summary>
        /// <param name="sheet"></param>
        private void ReadDataFromSelectedSheet(Sheets sheet)
        {
#pragma warning disable 219
            var progressEventArgs = new ProgressEventArgs(true, false);
#pragma warning restore 219
            // Progress is opened before the read and closed in the finally block, so the indicator
            // is dismissed even when reading fails.
            UpdateProgressState(-1, LocalizationFallback.GetTranslation(LocalizationKey.READING_DATA.ToString()), LocalizationFallback.GetTranslation(LocalizationKey.READING_DATA.ToString()), true, false);

            try
            {
                if (File.Exists(FileSelectedPath))
                {
                    int progressCount = 0;

                    // The workbook is opened once here to test for content and again by
                    // ReadDataFromSpreadSheet to read it.
                    if (IsWorkbookNotEmpty(FileSelectedPath, sheet.SheetName))
                    {
                        DataTable data = ExcelOperations.ReadDataFromSpreadSheet(FileSelectedPath, sheet.SheetName);
                        if (data != null && data.Rows.Count > 0)
                        {
                            // Only the first successful read caches the sheet and records its
                            // drawing values, so AttributeFullList receives each sheet's records
                            // once per load.
                            if (!_dataTableCollection.Keys.Contains(sheet.SheetName))
                            {
                                _dataTableCollection.Add(sheet.SheetName, data);
                                StoreAttributeValues(data);
                            }
                            UpdateProgressState(20 * (progressCount++), LocalizationFallback.GetTranslation(LocalizationKey.READING_DATA.ToString()), LocalizationFallback.GetTranslation(LocalizationKey.READING_DATA.ToString()), true, false); ;
                        }
                    }
                }
                UpdateProgressState(90, LocalizationFallback.GetTranslation(LocalizationKey.READING_DATA.ToString()), LocalizationFallback.GetTranslation(LocalizationKey.READING_DATA.ToString()), true, false);
            }

            catch (Exception)
            {
            }
            finally
            {
                FinishProgress();
            }
        }
        /// <summary>
        ///To Check whether the given excel file opens in spreadsheetgear
        /// </summary>
        /// <param name="targetFilePath"></param>
        /// <param name="sheetName"></param>
        /// <returns></returns>
        private bool IsWorkbookNotEmpty(string targetFilePath, string sheetName)
        {
            // Opens the file by path on every call; the named worksheet must exist in the
            // workbook.
            return SpreadsheetGear.Factory.GetWorkbook(targetFilePath).Worksheets[sheetName].IsExcelWorksheetNotEmpty();
        }

        private void ButtonClickCancel(object parameter)
        {
            try
            {
                // The close is queued through the window's dispatcher, so it runs on the window's
                // own thread after the current command returns.
                PipePlannerImportWindow.GetInstance().Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => PipePlannerImportWindow.GetInstance().Close()));
            }
            catch (Exception exception)
            {
                ExceptionHandler.Show(exception, "Unable to close the import window.", WindowHandle);
            }
        }

        /// <summary>
        /// Writes the grid data of the selected network type to the drawing
        /// </summary>
        private void RefreshDatagrid(object obj)
        {
            // The active tab decides which shared table is written: the gravity table built by
            // this view model or the pressure table held by the pressure network utility.
            if (SelectedNetworkTabIndex == PipeNetworkType.GravityNetwork)
            {
                //no network is selected
                if (AttributeUtility.AttributeDataTable == null)
                {
                    // A null table means no sheet has been loaded yet, so there is nothing to
                    // write.
                    MessageHandler.ShowMessage(LocalizationFallback.GetTranslation(LocalizationKey.NO_NETWORK_SELECTED.ToString()), MessageBoxIcon.Information);
                    return;
                }
                ImportDataToDrawing(AttributeUtility.AttributeDataTable);
            }
            else
            {
                if (PressureNetworkAttributeUtility.AttributeDataTable == null)
                {
                    MessageHandler.ShowMessage(LocalizationFallback.GetTranslation(LocalizationKey.NO_NETWORK_SELECTED.ToString()), MessageBoxIcon.Information);
                    return;
                }
                PressureNetworkImportUserControlViewModel.UpdateDrawing(PressureNetworkAttributeUtility.AttributeDataTable);
            }
            // A null property name notifies the bindings that every property may have changed.
            this.RaisePropertyChanged();

        }

        /// <summary>
        /// to display the readed excel data in the spread sheet
        /// </summary>
        /// <param name="dataTable"></param>
        private void CreateSpreadSheet(DataTable dataTable)
        {
            try
            {
                // Cleared before the empty check, so an empty or null table leaves a blank sheet
                // rather than the previous contents.
                WbToBeUpdated.ActiveWorksheet.Cells.Clear();

                #region Binding the information to the spreadsheet

                if (dataTable == null || dataTable.Rows.Count == 0)
                {
                    return;
                }

                var rowCount = dataTable.Rows.Count;
                var countProcessed = 1;

                // Holds the gravity attributes matched by the table's columns plus a read-only ID
                // attribute, so the ID column is rendered too.
                var properties = FilterPropertiesList(dataTable);

                // Rows are identified by the part ID read from this column; if the helper cannot
                // provide one, nothing is rendered.
                var partIdCol = dataTable.BuildExcelOperationColumn();

                if (partIdCol == null)
                {
                    return;
                }
                // allRowsCounter counts rendered data rows, so data goes to sheet row
                // allRowsCounter + 1 and the headers to row 0. Despite its name, activeRowsCounter
                // is the output column index and restarts at 0 for every row.
                int allRowsCounter = 0;
                int activeRowsCounter = 0;

                // Add Attributes
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    // Rows whose ID is not a whole number are skipped entirely and do not take a
                    // sheet row.
                    if (!(dataRow[partIdCol.ColumnName] != null && long.TryParse(dataRow[partIdCol.ColumnName].ToString(), out long partId)))
                        continue;

                    activeRowsCounter = 0;
                    //Iterate over all columns in data
                    foreach (DataColumn dc in dataTable.Columns)
                    {
                        #region Columns
                        var colInfo = dc.ColumnName;
                        // Item1 of the returned pair is the column's attribute name used for
                        // matching, and Item2 is its unit text, later passed to
                        // ApplyConversionColumn.
                        var columnInUnitFormat = dc.ColumnName.ExtractColumnInfo();

                        // Matching ignores case and the "_[CATCHMENT]" suffix on either the
                        // attribute name or its display name. Columns that match no attribute are
                        // skipped without taking an output column, so the sheet can have fewer
                        // columns than the table.
                        PartAttribute property = properties.FirstOrDefault(p =>
                        (p.Name.Replace("_[CATCHMENT]", "").ToUpper() == columnInUnitFormat.Item1.ToUpper()) ||
                        (p.DisplayName.Replace("_[CATCHMENT]", "").ToUpper() == columnInUnitFormat.Item1.ToUpper())
                        );
                        //Checked for the property DisplayName = "COM(y)" which need not be updated in excel sheet for pressure
                        if (property != null)
                        {
                            // Headers are written only while the first rendered row is processed.
                            if (allRowsCounter == 0)
                            {
                                var displayName = dc.ColumnName;
                                // For attributes in the Rules group, the header text is passed
                                // through ToRemoveTemplateSuffix before it is shown.
                                if (property.AttributeGroup == AttributeGroup.Rules)
                                    displayName = displayName.ToRemoveTemplateSuffix();
                                WbToBeUpdated.ActiveWorksheet.Cells[0, activeRowsCounter].Value = displayName;
                                WbToBeUpdated.ActiveWorksheet.Cells[allRowsCounter, activeRowsCounter].CustomFormatheader();
                            }

                            // Looks up the drawing part for this row; whether one was found is
                            // passed to CustomFormat and also gates the comparison below.
                            var part = Common.PipeNetworkParts.FirstOrDefault(p => p.NetworkPartId == partId);
                            WbToBeUpdated.ActiveWorksheet.Cells[allRowsCounter + 1, activeRowsCounter].CustomFormat(property.ConvertToPropertyItem(), dataRow[dc.ColumnName] != null ? dataRow[dc.ColumnName].ToString() : string.Empty, part != null);
                            // Cells are compared with the drawing only when the part exists in it;
                            // the "com(y)" attribute is excluded from comparison.
                            if (part != null && property.DisplayName.ToLower() != "com(y)")
                            {
                                var dataRecord = AttributeUtility.AttributeFullList.FirstOrDefault(a => a.PartId == part.NetworkPartId && a.AttributeId == property.Id);
                                var val = dataRow[dc.ColumnName].ToString();
                                var isWithinTolerance = false;
                                var isCompared = false;
                                // Read-only attributes, including the synthetic ID, are shown in
                                // blue and never compared.
                                if (property.IsReadOnly)
                                    WbToBeUpdated.ActiveWorksheet.Cells[allRowsCounter + 1, activeRowsCounter].Font.Color = SpreadsheetGear.Color.FromArgb(0, 0, 255);
                                else
                                {
                                    // Attributes without a unit skip the numeric check and fall
                                    // through to the plain string comparison below.
                                    if (property.UnitType != UnitType.Nothing)
                                    {
                                        var drawingValue = dataRecord?.Value;
                                        // For angles both sides are converted: the sheet value
                                        // from the column's unit, and the drawing value from the
                                        // default angle unit.
                                        if (property.UnitType == UnitType.Angle)
                                        {
                                            val = ApplyConversionColumn(val, columnInUnitFormat.Item2, property.UnitType);
                                            if (!string.IsNullOrWhiteSpace(val))
                                            {
                                                // Angles use a relative tolerance of one
                                                // ten-thousandth of the sheet value; for a sheet
                                                // value of 90 the allowed gap is 0.009. The
                                                // absolute difference is compared below, so a gap
                                                // larger than this in either direction counts as a
                                                // difference.
                                                var tolerance = Math.Abs(Convert.ToDouble(val) * 0.0001);
                                                if (!string.IsNullOrWhiteSpace(drawingValue))
                                                {
                                                    drawingValue = ApplyConversionColumn(drawingValue, PropUnitConverter.AngleDefaultCommonUnit, property.UnitType);
                                                    if (Math.Abs(Convert.ToDouble(val) - Convert.ToDouble(drawingValue)) <= tolerance)
                                                    {
                                                        isWithinTolerance = true;
                                                    }
                                                    isCompared = true;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // For other unit types only the sheet value is
                                            // converted; the drawing value is compared as it is
                                            // stored.
                                            val = ApplyConversionColumn(val, columnInUnitFormat.Item2, property.UnitType);
                                            if (!string.IsNullOrWhiteSpace(val))
                                            {
                                                // Other units use a relative tolerance of 1e-10 of
                                                // the sheet value. For a sheet value of 12.5 the
                                                // allowed gap is 1.25e-9, so only rounding
                                                // differences count as equal.
                                                var tolerance = Math.Abs(Convert.ToDouble(val) * 1e-10);
                                                if (!string.IsNullOrWhiteSpace(drawingValue))
                                                {
                                                    if (Math.Abs(Convert.ToDouble(val) - Convert.ToDouble(drawingValue)) <= tolerance)
                                                    {
                                                        isWithinTolerance = true;
                                                    }
                                                    isCompared = true;
                                                }
                                            }
                                        }
                                    }

                                    // A cell is flagged when it was compared numerically and falls
                                    // outside tolerance. It is also flagged when no numeric
                                    // comparison took place and there is no drawing record or the
                                    // strings differ. For example, sheet "A" against drawing "B"
                                    // is flagged, and so is a numeric cell whose part has no
                                    // recorded drawing value.
                                    if (!isWithinTolerance && isCompared || !isCompared && (dataRecord == null || dataRow[dc.ColumnName] == null || dataRecord.Value != val))
                                    {
                                        //There are some properties that get added to the xml file that the export window reads from but actually get discarded.
                                        //If a property is one of these discarded properties it doesn't need to be flagged green.
                                        var attributeGroup = property.AttributeGroup;
                                        if (attributeGroup.Equals(AttributeGroup.Catchment))
                                        {
                                            // A catchment cell with no drawing value is blanked,
                                            // so the sheet does not show a value the drawing does
                                            // not hold.
                                            if (dataRecord == null || string.IsNullOrEmpty(dataRecord.Value))
                                            {
                                                WbToBeUpdated.ActiveWorksheet.Cells[allRowsCounter + 1, activeRowsCounter].Value = string.Empty;
                                            }
                                        }

                                        // Green marks a value that differs from the drawing.
                                        WbToBeUpdated.ActiveWorksheet.Cells[allRowsCounter + 1, activeRowsCounter].Font.Color = SpreadsheetGear.Color.FromArgb(76, 153, 76);
                                        // For structure parts and the "SP1_[Structure]" attribute,
                                        // the colour depends on the value in item 6 of the row:
                                        // false keeps green, anything else turns the cell blue.
                                        if (part.Type == NetworkType.Structure && property.Name.ToString().Equals("SP1_[Structure]") && part.DBObject is Structure)
                                        {
                                            if (dataRow.ItemArray[6].Equals(false))
                                            {
                                                WbToBeUpdated.ActiveWorksheet.Cells[allRowsCounter + 1, activeRowsCounter].Font.Color = SpreadsheetGear.Color.FromArgb(76, 153, 76);
                                            }
                                            else
                                            {
                                                WbToBeUpdated.ActiveWorksheet.Cells[allRowsCounter + 1, activeRowsCounter].Font.Color = SpreadsheetGear.Color.FromArgb(0, 0, 255);
                                            }
                                        }
                                    }

                                }
                            }

                            // The column is refitted after each written cell so its width follows
                            // the longest value.
                            WbToBeUpdated.ActiveWorksheet.Cells[allRowsCounter + 1, activeRowsCounter].EntireColumn.AutoFit();

                            activeRowsCounter++;
                        }
                        #endregion
                    }

                    allRowsCounter++;
                    // Progress covers 0 to 50 percent here with integer division; for 4 rows the
                    // steps are 12, 25, 37 and 50.
                    UpdateProgressState((countProcessed++ * 50) / rowCount, LocalizationFallback.GetTranslation(LocalizationKey.READING_DATA.ToString()), LocalizationFallback.GetTranslation(LocalizationKey.READING_DATA.ToString()), true, false);
                }
                #endregion
            }
            catch (Exception ex)
            {
                Commands.GetAddIn().FileLogger.LogError(string.Format(LocalizationFallback.GetTranslation(LocalizationKey.LOAD_EXCEPTION.ToString()), ex.Message));
            }
            finally
            {
                // Runs even when rendering throws, so the progress indicator is always dismissed
                // and the availability binding is refreshed.
                FinishProgress();
                RaisePropertyChanged("AnyPipeNetworkAvailable");
            }


        }
        /// <summary>
        /// This function applies conversion on the selected column data(from UI) against the actual data(in DWG) 
        /// </summary>
        /// <param name="val">UI column data</param>
        /// <param name="selectedUnitStr">selected column unit</param>
        /// <param name="unitType">actual column unit</param>
        /// <returns>converted unit value</returns>
        private string ApplyConversionColumn(string val, string selectedUnitStr, UnitType unitType)
        {
            // A column without a unit, or an empty cell, is returned unchanged.
            if (string.IsNullOrWhiteSpace(selectedUnitStr) || string.IsNullOrWhiteSpace(val))
                return val;

            switch (unitType)
            {

                case UnitType.Distance:
                    // Unit text is sanitised before lookup. The value is rescaled only when its
                    // unit differs from the common distance unit; for example, a factor of 0.001
                    // turns 2500 into 2.5.
                    var selectedUnit = PropUnitConverter.GetUnitStrToUnitValue(selectedUnitStr.GetSanitizeUnitValue());
                    if (selectedUnit != PropUnitConverter.DefaultCommonUnit)
                    {
                        var factor = UnitsConverter.GetConversionFactor(selectedUnit, PropUnitConverter.DefaultCommonUnit);

                        // The converted number is turned back into text with the default double
                        // formatting, which depends on the current culture.
                        val = (val.ToDouble() * factor).ToString();
                    }

                    break;
                case UnitType.Dimension:

                    // Dimensions are scaled to their own common unit, which is separate from the
                    // distance unit.
                    var dimUnit = PropUnitConverter.GetUnitStrToUnitValue(selectedUnitStr.GetSanitizeUnitValue());
                    if (dimUnit != PropUnitConverter.DimDefaultCommonUnit)
                    {
                        var factor = UnitsConverter.GetConversionFactor(dimUnit, PropUnitConverter.DimDefaultCommonUnit);
                        val = (val.ToDouble() * factor).ToString();
                    }
                    break;

                case UnitType.Elevation:

                    // Elevations are scaled to the common elevation unit with the same
                    // multiply-by-factor rule.
                    var selectedElevationUnit = PropUnitConverter.GetUnitStrToUnitValue(selectedUnitStr.GetSanitizeUnitValue());
                    if (selectedElevationUnit != PropUnitConverter.ElevationDefaultCommonUnit)
                    {
                        var factor = UnitsConverter.GetConversionFactor(selectedElevationUnit, PropUnitConverter.ElevationDefaultCommonUnit);
                        val = (val.ToDouble() * factor).ToString();
                    }

                    break;
                case UnitType.Coordinates:

                    // Coordinates are scaled to the common coordinates unit with the same
                    // multiply-by-factor rule.
                    var selectedCoordinatesUnit = PropUnitConverter.GetUnitStrToUnitValue(selectedUnitStr.GetSanitizeUnitValue());
                    if (selectedCoordinatesUnit != PropUnitConverter.CoordinatesDefaultCommonUnit)
                    {
                        var factor = UnitsConverter.GetConversionFactor(selectedCoordinatesUnit, PropUnitConverter.CoordinatesDefaultCommonUnit);
                        val = (val.ToDouble() * factor).ToString();
                    }
                    break;
                case UnitType.Angle:
                    // Angles are converted by a dedicated routine that is given the raw,
                    // unsanitised unit text.
                    val = PropUnitConverter.ConvertAngle(val, selectedUnitStr);
                    break;
                case UnitType.Time:

                    // Time and area use inverse conversion factors from PropUnitConverter rather
                    // than the general units converter.
                    var timeUnit = PropUnitConverter.GetTimeUnitStrToUnitValue(selectedUnitStr.GetSanitizeUnitValue());
                    if (timeUnit != PropUnitConverter.TimeDefaultCommonUnit)
                    {
                        var factor = PropUnitConverter.InverseTimeConversionFactor(timeUnit);
                        val = (val.ToDouble() * factor).ToString();
                    }
                    break;
                case UnitType.Area:
                    var area = PropUnitConverter.GetAreaUnitStrToUnitValue(selectedUnitStr.GetSanitizeUnitValue());
                    if (area != PropUnitConverter.AreaDefaultCommonUnit)
                    {
                        var factor = PropUnitConverter.InverseAreaConversionFactor(area);
                        val = (val.ToDouble() * factor).ToString();
                    }
                    break;

            }
            // Unit types not listed above are returned unconverted.
            return val;
        }


        /// <summary>
        /// This function stores the values in a dictonary.Later these values are used to set the
        /// color of the cell in the excel Sheet
        /// </summary>
        /// <param name="dataTable"></param>
        private void StoreAttributeValues(DataTable dataTable)
        {
            // Called once per newly read sheet, so each sheet's matching drawing values are
            // appended to AttributeFullList.
            if (dataTable == null)
            {
                return;
            }
            var rowCount = dataTable.Rows.Count;
            var countProcessed = 1;
            var progressEventArgs = new ProgressEventArgs(true, false);
            // Item1 of each tuple from CreateDataTableColumnList is the column name used for
            // attribute matching.
            var columns = dataTable.CreateDataTableColumnList().Select(i => i.Item1).ToList();

            // An attribute is kept when its name without "_[STRUCTURE]", or its display name
            // without "_[CATCHMENT]", appears among the columns. Every catchment attribute is kept
            // regardless.
            var properties = Common.ImpExpGravityNetworkAttributes.Where(a => columns.Contains(a.Name.Replace("_[STRUCTURE]", "").ToUpper()) ||
            a.AttributeGroup.Equals(AttributeGroup.Catchment) ||
            columns.Contains(a.DisplayName.Replace("_[CATCHMENT]", "").ToUpper())).ToList();
            // Drawing values are fetched only for parts whose ID appears in this sheet, which
            // limits the lookup to the rows present.
            var attributeValues = AttributeUtility.RetrieveAttributeValues(Common.PipeNetworkParts.Where(p => dataTable.Rows.FindRowByPartId(p.NetworkPartId) != null).ToList(), properties);
            // Records with attribute IDs 111 to 114 inclusive are removed, so those attributes
            // never reach AttributeFullList and CreateSpreadSheet treats them as having no drawing
            // record.
            attributeValues.RemoveAll(p => p.AttributeId >= 111 && p.AttributeId <= 114);

            for (var index = 0; index < dataTable.Rows.Count; index++)
            {
                var rw = dataTable.Rows[index];
                var strPartId = rw["ID"];
                // Rows without a numeric ID are skipped and raise no progress event.
                if (strPartId != null && !string.IsNullOrEmpty(strPartId.ToString()) && long.TryParse(strPartId.ToString(), out long partId))
                {
                    for (int i = 0; i < columns.Count(); i++)
                    {
                        var columnName = columns[i];
                        var property = properties.FirstOrDefault(a => (a.Name.Replace("_[CATCHMENT]","").ToUpper() == columnName.ToUpper()) ||
                        (a.DisplayName.Replace("_[CATCHMENT]","").ToUpper() == columnName.ToUpper())
                        );
                        // Columns that match no kept attribute add nothing to the list.
                        if (property != null)
                        {
                            // Catchment records are matched on the display name with its suffix
                            // stripped. The record name and the stripped display name are both
                            // upper-cased before comparison.
                            var data = attributeValues.FirstOrDefault(a => a.PartId == partId && a.AttributeId == property.Id && (a.AttributeName.ToUpper() == property.DisplayName.ToUpper() ||
                            (property.AttributeGroup.Equals(AttributeGroup.Catchment) && a.AttributeName.ToUpper().Equals(property.DisplayName.Replace("_[CATCHMENT]","").Trim().ToUpper())))
                            );
                            if (data != null)
                            {
                                AttributeUtility.AttributeFullList.Add(data);
                            }
                        }
                    }
                    // Reports percentage over all rows with integer division; for 3 rows the
                    // values are 33, 66 and 100.
                    ProgressReporter.RaiseProgressEvent(progressEventArgs, LocalizationFallback.GetTranslation(LocalizationKey.READING_DATA.ToString()), LocalizationFallback.GetTranslation(LocalizationKey.READING_DATA.ToString()), (countProcessed++ * 100) / rowCount);
                }
            }
        }

        /// <summary>
        /// A method which filters the columns in data table on matching networkparts(present in DWG)
        /// </summary>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        private List<PartAttribute> FilterPropertiesList(DataTable dataTable)
        {
            List<PartAttribute> gravityNetworkPropertyList = new List<PartAttribute>();
            // Attributes are added in column order; a column matching no gravity attribute
            // contributes nothing.
            foreach (DataColumn dataColumn in dataTable.Columns)
            {
                var colInfo = dataColumn.ColumnName.ExtractColumnInfo();

                PartAttribute property = Common.ImpExpGravityNetworkAttributes.FirstOrDefault(a => (a.Name.Replace("_[CATCHMENT]","").ToUpper() == colInfo.Item1.ToUpper()) ||
                (a.DisplayName.Replace("_[CATCHMENT]","").ToUpper() == colInfo.Item1.ToUpper()));

                if (property == null)
                    continue;

                gravityNetworkPropertyList.Add(property);
            }
            // The ID entry is read-only, so CreateSpreadSheet shows ID cells in blue and never
            // compares them.
            gravityNetworkPropertyList.Add(new PartAttribute { Name = "ID", DisplayName = "ID", IsReadOnly = true });

            return gravityNetworkPropertyList;
        }

        /// <summary>
        /// a method which returns partnetworks with respect to the ids in the passed in datatable 
        /// </summary>
        /// <param name="dataTable"></param>
        private List<PipeNetworkPart> getNetWorkPartsFromDataTable(DataTable dataTable)
        {
            //Getting all structure nd Pipe from the netWork mataching the properties mentioned in excel
            List<PipeNetworkPart> pipeNetworkParts = new List<PipeNetworkPart>();
            // Only rows whose numeric ID matches a part in the drawing are returned, one entry per
            // matching row.
            foreach (DataRow row in dataTable.Rows)
            {
                var partIdCol = dataTable.BuildExcelOperationColumn();
                if (partIdCol != null && row[partIdCol.ColumnName] != null && long.TryParse(row[partIdCol.ColumnName].ToString(), out long partId))
                {
                    var networkPart = Common.PipeNetworkParts.Where(x => x.NetworkPartId == partId).FirstOrDefault();
                    if (networkPart != null)
                    {
                        pipeNetworkParts.Add(networkPart);
                    }
                }

            }
            return pipeNetworkParts;
        }


        /// <summary>
        /// SUmp,Building,and catchment must be later added again in the importable list of properties
        /// so that excel shows the same structure ones the user clicks on update dwg
        /// </summary>
        private void PropertyAddedForCatchment()
        {
            // The catchment attributes are captured before any additions, so entries added below
            // are not expanded again.
            var catchMentProps = Common.ImpExpGravityNetworkAttributes.Where(p => p.AttributeGroup.Equals(AttributeGroup.Catchment)).ToList();

            if (catchMentProps.Count() > 0)
            {
                foreach (var cp in catchMentProps)
                {
                    // The first pass adds the separate-property form of each catchment attribute;
                    // the highest existing Id is recomputed for each call, after earlier
                    // additions.
                    var propsWithCatchmentName = PartAttribute.ConverttoAttributeWithCatchment(Common.PipeNetworkParts, Common.GetActiveDocument(), Common.ImpExpGravityNetworkAttributes.Max(x => x.Id), cp, CatchmentPropSettings.SeperateProp);

                    if (propsWithCatchmentName != null)
                    {
                        foreach (var propWithCatchmentName in propsWithCatchmentName)
                        {
                            propWithCatchmentName.GetCatchmentValue = cp != null ? cp.GetCatchmentValue : null;
                            propWithCatchmentName.SetCatchmentValue = cp != null ? cp.SetCatchmentValue : null;

                            Common.ImpExpGravityNetworkAttributes.Add(propWithCatchmentName);
                        }
                    }
                }
                // The second pass repeats the expansion with the combined-property setting, again
                // appending to the shared attribute list.
                foreach (var cp in catchMentProps)
                {
                    var propsWithCatchmentName = PartAttribute.ConverttoAttributeWithCatchment(Common.PipeNetworkParts, Common.GetActiveDocument(), Common.ImpExpGravityNetworkAttributes.Max(x => x.Id), cp, CatchmentPropSettings.CombineProp);

                    if (propsWithCatchmentName != null)
                    {
                        foreach (var propWithCatchmentName in propsWithCatchmentName)
                        {
                            propWithCatchmentName.GetCatchmentValue = cp != null ? cp.GetCatchmentValue : null;
                            propWithCatchmentName.SetCatchmentValue = cp != null ? cp.SetCatchmentValue : null;

                            Common.ImpExpGravityNetworkAttributes.Add(propWithCatchmentName);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// A method to return files exists of excel type
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        private bool CanExecuteButtonClickFileupload(object o)
        {
            // Enabled for any non-empty path; whether the file exists is checked when the command
            // runs.
            if (string.IsNullOrEmpty(FileSelectedPath))
            { return false; }
            else { return true; }
        }

        /// <summary>
        /// To Check whether there is any element present in the DataTableRow
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        private bool CheckDataTableRowExist(object param)
        {
            // Row existence is checked on the workbook of whichever network tab is active.
            if (SelectedNetworkTabIndex == PipeNetworkType.GravityNetwork)
            {
                return WbToBeUpdated.IsDataTableRowExist();
            }
            return PressureNetworkImportUserControlViewModel.WbToBeUpdated.IsDataTableRowExist();
        }

        /// <summary>
        /// To validate if the data present before import
        /// </summary>
        /// <param name="parameter"></param>
        private void ButtonClickImport(object parameter)
        {

            // Progress is shown before fetching the file and closed in the finally block on every
            // path.
            UpdateProgressState(-1, LocalizationFallback.GetTranslation(LocalizationKey.EXPORTING_DATA_TO_DWG.ToString()), LocalizationFallback.GetTranslation(LocalizationKey.EXPORTING_DATA_TO_DWG.ToString()), false, false);
            Ready = false;

            try
            {

                // The file path comes from user settings; this step reloads sheet names and clears
                // the caches but reads no sheet data.
                FetchExcelfromExportWindow();
                RaisePropertyChanged();
                return;
            }
            catch (Exception exception)
            {
                ExceptionHandler.Show(exception, LocalizationFallback.GetTranslation(LocalizationKey.EXPORT_EXCEPTION.ToString()), WindowHandle);
            }
            finally
            {
                FinishProgress();
            }


        }

        /// <summary>
        /// This fetches theprexisting excel file path as given in setting page
        /// </summary>
        private void FetchExcelfromExportWindow()
        {
            // When the helper returns an empty string, the current path, sheet list and caches are
            // left as they are.
            var autoDeskExcelFileName = Common.GetAutoDeskExcelFileName(UserSettings.Default.PipePlannerSettings.ExcelFileName);
            if (autoDeskExcelFileName != string.Empty)
            {
                FileSelectedPath = autoDeskExcelFileName;
                ReadSheetNames(FileSelectedPath);
                AttributeUtility.AttributeFullList.Clear();
                _dataTableCollection.Clear();
            }
        }

        /// <summary>
        /// To Read sheetNames from selected excel file
        /// </summary>
        /// <param name="filepath"></param>
        private void ReadSheetNames(string filepath)
        {
            // An empty path clears the sheet list; a file that yields no sheet names leaves the
            // previous list in place.
            if (!string.IsNullOrEmpty(filepath))
            {
                var sheetNames = ExcelOperations.GetSheetNames(filepath);
                if (sheetNames != null && sheetNames.Count() > 0)
                {
                    ExcelSheets.Clear();
                    int sheetNumber = 1;
                    foreach (var sheet in sheetNames)
                    {
                        // Sheets are numbered from 1 in file order, and each starts unselected.
                        ExcelSheets.Add(new Sheets { SheetName = sheet, IsSelected = false, SlNo = sheetNumber });
                        sheetNumber++;
                    }
                }
            }
            else
                ExcelSheets.Clear();

            // Cleared on every path, so stale drawing values never outlive a change of file.
            AttributeUtility.AttributeFullList.Clear();
        }


        /// <summary>
        /// Writes the values of the data table to the matching network parts in the drawing
        /// </summary>
        private void ImportDataToDrawing(DataTable dataTable)
        {
            try
            {
                PartAttribute property;
                var sampleRowOnly = false;

                // The used attributes are converted to property items so the checks below can test
                // their Ids and groups.
                var partAttributeUsed = FilterPropertiesList(dataTable);
                var propertiesAddedToWorkbook = new List<PropertyItem>();
                partAttributeUsed.ForEach(a => propertiesAddedToWorkbook.Add(a.ConvertToPropertyItem()));

                var networkParts = getNetWorkPartsFromDataTable(dataTable);

                // Without a usable ID column nothing is written and no message is shown.
                if (dataTable.BuildExcelOperationColumn() == null)
                {
                    return;
                }

                if (dataTable != null && dataTable.Rows.Count > 0)
                {
                    // When any used attribute has Id 120, the table must pass
                    // CheckForNetworkpartExcel before anything is written.
                    if (propertiesAddedToWorkbook.Any(p => p.Id == 120))
                    {
                        //No need to check next condition if structure not present in drawing
                        if (!dataTable.CheckForNetworkpartExcel(networkParts, Common.PipeNetworkParts))
                        {
                            return;
                        }
                    }
                    // When calculated-property attributes are present, the table must also pass
                    // CheckForAttributesExcel.
                    if (propertiesAddedToWorkbook.Any(p => p.Group.Name.ToString().Contains("Analysis_AttrGrp_CalculatedProperties_Name")))
                    {
                        //No need to check next condition if pipe not present in drawing
                        if (!dataTable.CheckForAttributesExcel(networkParts, Common.ImpExpGravityNetworkAttributes))
                        {
                            return;
                        }

                    }
                    // The document is locked and a single transaction wraps all rows, so every
                    // write is committed together at the end.
                    using (Common.GetActiveDocument().LockDocument())
                    {
                        using (Transaction transaction = Common.GetActiveDocument().Database.TransactionManager.StartTransaction())
                        {
                            foreach (DataRow dataRow in dataTable.Rows)
                            {
                                var id = Convert.ToString(dataRow["ID"]);
                                long datatableId = 0;

                                // A non-numeric ID leaves datatableId at 0, which normally matches
                                // no part, so the row is skipped.
                                long.TryParse(id, out datatableId);
                                var networkPart = Common.PipeNetworkParts.Where(x => x.NetworkPartId == datatableId).FirstOrDefault();

                                #region GetProperty Value And Add In pipeattribute

                                if (networkPart != null)
                                {
                                    try
                                    {
                                        DBObject dbObject = Common.GetBaseObject(networkPart.NetworkPartId, transaction);

                                        var networkType = NetworkType.Pipe;
                                        // Any object that is not exactly a Pipe is treated as a
                                        // structure when filtering attributes.
                                        if (dbObject.GetType() == typeof(Pipe))
                                        {
                                            networkType = NetworkType.Pipe;
                                        }
                                        else
                                        {
                                            networkType = NetworkType.Structure;
                                        }

                                        // The ID column goes through the same writable-attribute
                                        // lookup first; it is written only if a writable attribute
                                        // matches its name.
                                        if (dataTable.Columns.Contains("ID"))
                                        {
                                            var column = dataTable.Columns[dataTable.Columns.IndexOf("ID")];
                                            string colName = column.ColumnName;
                                            var info = dataTable.Columns[dataTable.Columns.IndexOf("ID")].ColumnName.ExtractColumnInfo();
                                            colName = info.Item1;
                                            // A target attribute must be writable, outside the
                                            // pipe-in, pipe-out and calculated groups, and valid
                                            // for this part type. Its name must match the cleaned
                                            // column name, or its display name without
                                            // "_[CATCHMENT]" must match, or, for catchment
                                            // attributes, its name without that suffix.
                                            property = Common.ImpExpGravityNetworkAttributes.Where(
                                                x => !x.IsReadOnly &&
                                                    x.AttributeGroup != AttributeGroup.Pipe_In && x.AttributeGroup != AttributeGroup.Pipe_Out && x.AttributeGroup != AttributeGroup.Calculated_Fields
                                                     && (x.NetworkType == networkType || x.NetworkType == NetworkType.Both)
                                                     && (x.Name.ToUpper().Equals(colName.RemoveSpecialCharacters().GetUpperCase().Trim().RemoveSPaces())
                                                     || x.DisplayName.Replace("_[CATCHMENT]", "").ToUpper().Equals(colName)
                                                     || x.AttributeGroup.Equals(AttributeGroup.Catchment) && x.Name.Replace("_[CATCHMENT]", "").ToUpper().Trim().Equals(colName))
                                                 ).FirstOrDefault();

                                            if (property != null)
                                            {
                                                // The raw cell text is converted to the attribute's
                                                // common unit before it is written.
                                                var val = dataRow[column.ColumnName].ToString();
                                                if (property.UnitType != UnitType.Nothing)
                                                {
                                                    val = ApplyConversionColumn(val, info.Item2, property.UnitType);
                                                }

                                                AttributeUtility.AddAttribute(dbObject, Common.GetDrawingName(), Common.GetActiveDocument(), transaction, property, val, true);
                                                // Set once any value is written; it decides which
                                                // message is shown after the commit.
                                                sampleRowOnly = true;
                                            }
                                        }

                                        // To iterate over column wise data
                                        foreach (DataColumn dataColumn in dataTable.Columns)
                                        {
                                            var column = dataColumn.ColumnName;
                                            // The ID column was handled above, so it is excluded
                                            // here.
                                            if (column != "ID")
                                            {
                                                var info = dataColumn.ColumnName.ExtractColumnInfo();
                                                var colName = info.Item1;
                                                property = Common.ImpExpGravityNetworkAttributes.Where(
                                                    x => !x.IsReadOnly &&
                                                        x.AttributeGroup != AttributeGroup.Pipe_In && x.AttributeGroup != AttributeGroup.Pipe_Out && x.AttributeGroup != AttributeGroup.Calculated_Fields
                                                         && (x.NetworkType == networkType || x.NetworkType == NetworkType.Both)
                                                        && (x.Name.ToUpper().Equals(colName.RemoveSpecialCharacters().GetUpperCase().Trim().RemoveSPaces())
                                                        || x.DisplayName.Replace("_[CATCHMENT]", "").ToUpper().Equals(colName)
                                                        || x.AttributeGroup.Equals(AttributeGroup.Catchment) && x.Name.Replace("_[CATCHMENT]", "").ToUpper().Trim().Equals(colName))

                                                    ).FirstOrDefault();

                                                if (property == null)
                                                {
                                                    // Columns with no writable match are ignored for
                                                    // this part.
                                                    continue;
                                                }

                                                var val = dataRow[dataColumn.ColumnName].ToString();
                                                if (property.UnitType != UnitType.Nothing)
                                                {
                                                    val = ApplyConversionColumn(val, info.Item2, property.UnitType);
                                                }

                                                AttributeUtility.AddAttribute(dbObject, Common.GetDrawingName(), Common.GetActiveDocument(), transaction, property, val, true);
                                                sampleRowOnly = true;
                                            }
                                        }
                                    }

                                    catch (Exception)
                                    {
                                    }
                                }
                                #endregion

                            }

                            // Committed after every row has been processed, so writes from all
                            // parts are applied together.
                            transaction.Commit();



                        }
                        if (sampleRowOnly == true)
                        {
                            MessageHandler.ShowMessage(LocalizationFallback.GetTranslation(LocalizationKey.EXPORT_SUCCESS.ToString()), MessageBoxIcon.Information);
                            // Catchment and rainfall zones are refreshed only when at least one
                            // value was written.
                            Common.UpdateCatchmentAndRainFallZone();

                        }
                        else
                        {
                            MessageHandler.ShowMessage(LocalizationFallback.GetTranslation(LocalizationKey.EXPORT_NO_SAMPLE_EXIST.ToString()), MessageBoxIcon.Information);
                        }

                        // The window closes after the message whether or not anything was written.
                        Window.Close();
                    }
                }
                else
                {
                    MessageHandler.ShowMessage(LocalizationFallback.GetTranslation(LocalizationKey.EXPORT_NO_SAMPLE_EXIST.ToString()), MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.Show(ex, LocalizationFallback.GetTranslation(LocalizationKey.EXPORT_EXCEPTION.ToString()), WindowHandle);
            }
            finally
            {
                // Runs on every path, including early returns and failures.
                Common.ENABLEPPAPALETTE(false);
            }
        } 

        #endregion

        /// <summary>
        /// PropertyChanged of View Model property will call RaisePropertyChange method to notice UI about PropertyChanged providing Property Name.
        /// This method is used where Property Change event to RaisePropertyChange cant be manually rised. This method directly notice UI regarding PropertyChanged of View Model property.
        /// </summary>
        internal void RaisePropertyChanged(string propertyName = null)
        {
            // Exposes the base notification to other classes in the assembly; a null name
            // refreshes all bindings.
            base.RaisePropertyChanged(propertyName);
        }

        /// <summary>
        /// This function reloads the spread sheet from the imported data
        /// </summary>
        internal void SelectAllSheets()
        {
            // The overload without arguments re-renders the stored table, and the event-handler
            // overload below sorts by the clicked header instead.
            WbToBeUpdated.WithLock(ReloadSpreadSheet);
        }

        /// <summary>
        /// This function sorts the spread sheet on the selected header column
        /// </summary>
        internal void SelectAllSheets(object sender, CellBeginEditEventArgs e)
        {
            // Runs the header-click sort under the workbook lock.
            WbToBeUpdated.WithLock(SortColumn);
        }

        #region Private Methods

        /// <summary>
        /// Sorting columns. Sort ascending for the first time then decending for second time
        /// </summary>
        private DataTable GetSortedDataTableOnColumn(PartAttribute sortByColPartAttr, string secondarySortColumn, SortOrder order = SortOrder.None)
        {
            // Returns null when no table is loaded; the caller then renders nothing.
            DataView dv = null;
            var worksheet = WbToBeUpdated.ActiveWorksheet;
            var dataRangeCount = worksheet.UsedRange;
            var viewAsDataTable = AttributeUtility.AttributeDataTable;
            if (viewAsDataTable != null && viewAsDataTable.Rows.Count > 0)
            {

                var dataView = viewAsDataTable.DefaultView;
                var sortByProperty = string.Empty;
                var sortByPropertyDataType = AttributeDataType.StringAttribute;


                if (sortByColPartAttr != null)
                {
                    sortByPropertyDataType = sortByColPartAttr.DataType;
                    // The sort key is the attribute name without "_[STRUCTURE]", and also without
                    // "_[CATCHMENT]" for catchment attributes. A unit text from the header, if
                    // any, is appended after ", ".
                    sortByProperty = sortByColPartAttr.Name.Replace("_[STRUCTURE]", "");
                    if (sortByColPartAttr.AttributeGroup == AttributeGroup.Catchment)
                    {
                        sortByProperty = sortByProperty.Replace("_[CATCHMENT]", "");
                    }

                    if (!string.IsNullOrWhiteSpace(secondarySortColumn))
                    {
                        sortByProperty = sortByProperty + ", " + secondarySortColumn;
                    }
                }

                // The ID column is sorted as numbers, so 10 follows 9 rather than 1.
                if (sortByProperty.ToLower() == "id")
                {
                    //always numeric
                    sortByPropertyDataType = AttributeDataType.DoubleAttribute;
                }

                // An explicit order is applied as given. Otherwise the first click on a column
                // sorts ascending and repeated clicks alternate: clicking X gives ascending, then
                // descending, then ascending again, while clicking Y next restarts at ascending.
                if (order != SortOrder.None)
                {
                    dv = viewAsDataTable.ApplySortOnDataTable(sortByProperty, sortByPropertyDataType, order);
                    _sortingOrder = order;
                }
                else if (!string.IsNullOrEmpty(_lastSortingColumn) && _lastSortingColumn == sortByProperty)
                {
                    if (_sortingOrder == SortOrder.Asc)
                    {
                        order = SortOrder.Desc;
                        _sortingOrder = SortOrder.Desc;
                    }
                    else
                    {
                        order = SortOrder.Asc;
                        _sortingOrder = SortOrder.Asc;
                    }

                    dv = viewAsDataTable.ApplySortOnDataTable(sortByProperty, sortByPropertyDataType, order);
                }
                else
                {
                    _sortingOrder = SortOrder.Asc;
                    // A first sort on a column goes through AsDataView with a row comparer that
                    // takes the key and the data type into account.
                    dv = viewAsDataTable.AsDataView((r1, r2) => r1.CompareTo(r2, sortByProperty, sortByPropertyDataType), sortByProperty, sortByPropertyDataType, _sortingOrder);
                }
                _lastSortingColumn = sortByProperty;
            }
            // ToTable returns a copy, so the stored AttributeDataTable keeps its original order
            // and sorting affects only the display.
            return dv?.ToTable();
        }

        /// <summary>
        /// Adds a network to the list of pipe networks
        /// </summary>
        private void AddPipeNetwork(NetworkInfo networkInfo)
        {
            PipeNetworks.Add(networkInfo);
        }

        private void PipenetWorkChecked(object obj, ExecutedRoutedEventArgs e)
        {
            Help(null);
        }

        /// <summary>
        /// Rebuilding the spread sheet from the imported data.
        /// </summary>

        private void ReloadSpreadSheet()
        {
            
            CreateSpreadSheet(AttributeUtility.AttributeDataTable);
        }


        /// <summary>
        /// Sorting Column on single click of the header cell.
        /// </summary>
        private void SortColumn()
        {
            // Only a click on the header row within the used columns sorts; clicks elsewhere are
            // ignored.
            if (WbToBeUpdated.ActiveCell.Column < WbToBeUpdated.ActiveWorksheet.UsedRange.ColumnCount && WbToBeUpdated.ActiveCell.Row == 0)
            {
                var columnInfo = ((object)WbToBeUpdated.ActiveCell.Value).ToString().ExtractColumnInfo();
                // The header text is matched against attribute names and display names without
                // "_[STRUCTURE]", ignoring case; a header with no match does nothing.
                var selectedColumnProperty = Common.ImpExpGravityNetworkAttributes.FirstOrDefault(p =>
                        (p.Name.Replace("_[STRUCTURE]", "").ToUpper() == columnInfo.Item1.ToUpper())
                        || (p.DisplayName.Replace("_[STRUCTURE]", "").ToUpper() == columnInfo.Item1.ToUpper()));

                if (selectedColumnProperty != null)
                {
                    DataTable dataTable = AttributeUtility.AttributeDataTable;
                    try
                    {
                        // The unit text from the header is passed as the secondary part of the
                        // sort key.
                        dataTable = GetSortedDataTableOnColumn(selectedColumnProperty, columnInfo.Item2, SortOrder.None);
                    }
                    finally
                    {

                        // Runs even if sorting throws; the original table is then rendered before
                        // the exception propagates, while a null result renders nothing.
                        if (dataTable != null)
                            CreateSpreadSheet(dataTable);
                    }


                }
            }
        }
        #endregion
    }
}
