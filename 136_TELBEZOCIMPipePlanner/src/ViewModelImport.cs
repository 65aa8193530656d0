/*
 * Backs a WPF dialog that loads an Excel workbook, lets the user pick sheets, previews their rows
 * against the drawing, and writes the values into Civil 3D pipe network parts. Each selected sheet
 * is read once into a DataTable cached by sheet name in _allDataTables. At the same time the
 * matching drawing values are added to AttributeUtility.lstDwgAttributeValues. The cached sheets
 * are merged on PartID into AttributeUtility.dtExcelImportValues. That merged table is drawn into
 * the SpreadsheetGear view wbToBeUpdated, where cells that differ from the drawing are coloured
 * green and header clicks sort it. Import writes every mapped value in one transaction.
 * InitializeWorkbook must fill ExcelSheets before sheets can be selected, and wbToBeUpdated must
 * be set before the preview is filled or sorted.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using SpreadsheetGear.Windows.Controls;
using System.Linq;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.Commands;
using System.Windows.Forms;
using SortOrder = TELBEZO.CIM.PipePlanner.Enums.SortOrder;
using Transaction = Autodesk.AutoCAD.DatabaseServices.Transaction;
using UnitsConverter = Autodesk.AutoCAD.DatabaseServices.UnitsConverter;
using Pipe = Autodesk.Civil.DatabaseServices.Pipe;

namespace TELBEZO.CIM.PipePlanner
{
    internal partial class ViewModelImport : CivilMainViewModelBase
    {
        /// <summary>
        /// The dialog this view model drives; ImportPipePlannerAttributes closes it through Window
        /// once an import has been committed.
        /// </summary>
        private readonly Window _window;
        /// <summary>
        /// Gets the _ window.
        /// </summary>
        /// <value>
        /// The _ window.
        /// </value>
        public Window Window => _window;
        /// <summary>
        /// Collection bound to the view; the setter raises no change notification, so bindings only
        /// follow changes made inside the collection.
        /// </summary>
        private ObservableCollection<FilterProperties> _selectPropertiesFilterProperties;
        /// <summary>
        /// Gets or sets the select properties filter properties.
        /// </summary>
        /// <value>
        /// The select properties filter properties.
        /// </value>
        public ObservableCollection<FilterProperties> SelectPropertiesFilterProperties
        {
            get => _selectPropertiesFilterProperties; set => _selectPropertiesFilterProperties = value;
        }

        /// <summary>
        /// One entry per sheet of the chosen workbook, rebuilt by InitializeWorkbook; the
        /// IsSelected flags decide which sheets ValidateAndShowPipePlannerAttributesInSheet merges,
        /// in list order.
        /// </summary>
        private ObservableCollection<Sheets> _excelSheets;
        /// <summary>
        /// Gets or sets the excel sheets.
        /// </summary>
        /// <value>
        /// The excel sheets.
        /// </value>
        public ObservableCollection<Sheets> ExcelSheets { get => _excelSheets; set => _excelSheets = value; }

        /// <summary>
        /// Network list shown by the view; AddPipeNetworks appends to it.
        /// </summary>
        private ObservableCollection<PipeNetwork> _pipeNetworks;
        /// <summary>
        /// Gets or sets the pipe networks.
        /// </summary>
        /// <value>
        /// The pipe networks.
        /// </value>
        public ObservableCollection<PipeNetwork> PipeNetworks { get => _pipeNetworks; set => _pipeNetworks = value; }

        /// <summary>
        /// All the pipe networks (pressure and gravity )present in drawing
        /// </summary>
        private readonly List<PipeNetwork> _allPipeNetworks1;

        /// <summary>
        /// All data tables from all sheets selected is stored in this variable (1 data table per sheet)
        /// </summary>
        private readonly Dictionary<string, DataTable> _allDataTables;
        /// <summary>
        /// Sort key of the last header click; GetSortedDataTable compares it with the new key to
        /// decide whether to flip the direction.
        /// </summary>
        private string _lastSortProperty;
        /// <summary>
        /// Direction applied by the last sort, flipped on each repeated click on the same column.
        /// </summary>
        private SortOrder _currentSort;

        /// <summary>
        /// Workbook path picked by FileUpload; an empty value disables the upload command through
        /// CanClickFileupload.
        /// </summary>
        private string _fileSelectedPath;
        /// <summary>
        /// Gets or sets the grid data source.
        /// </summary>
        /// <value>
        /// The grid data source.
        /// </value>

        private DataTable _gridDataSource;
        /// <summary>
        /// Backing field for GridDataSourceWithoutFormat, which raises a change notification on
        /// every set.
        /// </summary>
        private DataTable _gridDataSourceWithoutFormat;

        /// <summary>
        /// SpreadsheetGear view that shows the merged import table; every read or write of it here
        /// happens under GetLock/ReleaseLock or WithLock.
        /// </summary>
        private WorkbookView _workbook; //// Workbook for viewing and editing
        /// <summary>
        /// Worksheet which will be updated during editing
        /// </summary>
        public WorkbookView wbToBeUpdated { get => _workbook; set => _workbook = value; }
        /// <summary>
        /// Gets or sets the grid data source.
        /// </summary>
        /// <value>
        /// The grid data source.
        /// </value>
        public DataTable GridDataSource { get => _gridDataSource; set { _gridDataSource = value; RaisePropertyChanged(nameof(GridDataSource)); } }
        /// <summary>
        /// Gets or sets the grid data source.
        /// </summary>
        /// <value>
        /// The grid data source.
        /// </value>
        public DataTable GridDataSourceWithoutFormat { get => _gridDataSourceWithoutFormat; set { _gridDataSourceWithoutFormat = value; RaisePropertyChanged(nameof(GridDataSourceWithoutFormat)); } }
        /// <summary>
        /// Gets or sets the file selected path.
        /// </summary>
        /// <value>
        /// The file selected path.
        /// </value>
        public string FileSelectedPath { get => _fileSelectedPath; set { _fileSelectedPath = value; RaisePropertyChanged(nameof(FileSelectedPath)); } }
        /// <summary>
        /// Gets the import grid headers visibility.
        /// </summary>
        /// <value>
        /// The import grid headers visibility.
        /// </value>
        public DataGridHeadersVisibility ImportGridHeadersVisibility
        {
            // Column headers are shown only once a grid source is set; with no source the grid
            // shows no headers at all.
            get
            {
                if (GridDataSource == null)
                {
                    return DataGridHeadersVisibility.None;
                }
                return DataGridHeadersVisibility.Column;
            }
        }

        #region constructor
        /// <summary>
        /// Initializes licensing and analytics.
        /// </summary>
        internal void Initialize()
        {
            // Licensing runs first; it throws when no license is acquired, so analytics is never
            // started for an unlicensed session.
            InitializeLicensing();
            InitializeAnalytics();


        }

        /// <summary>
        /// Initializes the analytics.
        /// </summary>
        private void InitializeAnalytics()
        {
            // One installed-version string is reused for both the app info and the product info
            // records.
            string telbezoProductVersionInfo = Util.DebugTools.ProductInformation.GetInstalledTELBEZOProductVersion(this.AddIn.Environment.AddInAssemblyDirectory);
            Analytics.Shared.Models.TelbezoAppInfo TelbezoAppInfo = new Analytics.Shared.Models.TelbezoAppInfo(this.AddIn.Environment.ToolId, this.AddIn.Environment.ApplicationDisplayName, telbezoProductVersionInfo);
            Analytics.Shared.Models.TelbezoProductInfo TelbezoProductInfo = new Analytics.Shared.Models.TelbezoProductInfo(this.AddIn.Environment.ProductData.Id, this.AddIn.Environment.ProductData.Name, telbezoProductVersionInfo);

            // Host version, sub-version, build and language are forwarded as they are to the
            // analytics model.
            Analytics.Shared.Models.AutodeskAppInfo autodeskAppInfo = new Analytics.Shared.Models.AutodeskAppInfo(this.AddIn.AutodeskEnvironment.VersionNumber, this.AddIn.AutodeskEnvironment.SubVersionNumber, this.AddIn.AutodeskEnvironment.VersionBuild, this.AddIn.AutodeskEnvironment.Language);
            Analytics.Shared.Models.TelbezoUserInfo telbezoUserInfoTemp;
            // The signed-in user is optional: any failure while reading it leaves the user info
            // null, and the analytics session still starts without it.
            try
            {
                Authentication.AddIns.AddInAuthentication authentication = new Authentication.AddIns.AddInAuthentication(Common.GetAddInTypeName(), Authentication.Shared.AuthenticationEnvironment.Production);
                var user = authentication.GetSignedInUser();
                Analytics.Shared.Models.TelbezoOrganizationInfo telbezoOrgInfoTemp = new Analytics.Shared.Models.TelbezoOrganizationInfo(user.OrganizationId, user.OrganizationName);
                telbezoUserInfoTemp = new Analytics.Shared.Models.TelbezoUserInfo(user.Id, user.Email, user.DisplayName, telbezoOrgInfoTemp);
            }
            catch
            {
                telbezoUserInfoTemp = null;
            }
            // A failure to start analytics is swallowed so it cannot stop the dialog from opening.
            try
            {
                this.StartAnalyticsSession(TelbezoAppInfo, TelbezoProductInfo, autodeskAppInfo, telbezoUserInfoTemp);
            }
            catch
            { }

        }

        /// <summary>
        /// Initializes the licensing.
        /// </summary>
        private void InitializeLicensing()
        {
            // The licensing request is built from the host environment, the executing assembly and
            // the dialog's window handle, so any licensing UI is owned by this dialog.
            Wpf.Shared.Licensing.InitializeLicensingRequest initLicensingRequest
                 = new Wpf.Shared.Licensing.InitializeLicensingRequest(
                     this.AddIn.AutodeskEnvironment.Language,
                     this.AddIn.AutodeskEnvironment.VersionBuild,
                     this.AddIn.AutodeskEnvironment.VersionNumber,
                     System.Reflection.Assembly.GetExecutingAssembly(),
                     this.WindowHandle,
                     this.AddIn.Environment.AddInAssemblyDirectory,
                     this.AddIn.Environment.ToolId,
                     true,
                     true,
                     true);

            var licensingResult = this.InitializeLicensing(initLicensingRequest);

            // LicenseNotFoundException propagates out of Initialize to whoever opens the dialog.
            if (!licensingResult.LicenseAcquired)
            {
                throw new Licensing.Client2.LicenseNotFoundException();
            }
        }
        #endregion

        #region Command
        /// <summary>
        /// Backing fields for the command properties below.
        /// </summary>
        private AddInRelayCommand _checkBoxCheckedListSheetsCommand;
        private AddInRelayCommand _selectPipeNetWorkCommand;
        private AddInRelayCommand _selectPropertiesFilterPropertiesCommand;

        /// <summary>
        /// Gets or sets the button click fileupload command.
        /// </summary>
        /// <value>
        /// The button click fileupload command.
        /// </value>
        public AddInRelayCommand ButtonClickFileuploadCommand { get; set; }
        /// <summary>
        /// Determines whether this instance [can click fileupload] the specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>
        ///   <c>true</c> if this instance [can click fileupload] the specified object; otherwise, <c>false</c>.
        /// </returns>
        private bool CanClickFileupload(object obj)
        {
            // Enablement only checks that a path was chosen; whether the file still exists is
            // checked when the command runs.
            if (string.IsNullOrEmpty(FileSelectedPath))
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// Determines whether this instance can check box checked list sheets the specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>
        ///   <c>true</c> if this instance [can check box checked list sheets] the specified object; otherwise, <c>false</c>.
        /// </returns>
        private bool CanCheckBoxCheckedListSheets(object obj)
        {
            // With no workbook view yet the command is enabled; otherwise it needs at least two
            // used rows, which means a header row plus one data row. The lock is released in
            // finally even if reading the range throws.
            if (wbToBeUpdated == null)
            {
                return true;
            }
            else
            {
                try
                {
                    wbToBeUpdated.GetLock();
                    return (wbToBeUpdated.ActiveWorksheet.UsedRange.RowCount > 1) ? true : false;
                }
                finally
                {
                    wbToBeUpdated.ReleaseLock();
                }
            }
        }

        /// <summary>
        /// Gets or sets the check box checked list sheets command.
        /// </summary>
        /// <value>
        /// The check box checked list sheets command.
        /// </value>
        public AddInRelayCommand CheckBoxCheckedListSheetsCommand { get => _checkBoxCheckedListSheetsCommand; set => _checkBoxCheckedListSheetsCommand = value; }

        /// <summary>
        /// Gets or sets the check box checked pipe net work command.
        /// </summary>
        /// <value>
        /// The check box checked pipe net work command.
        /// </value>
        public AddInRelayCommand CheckBoxCheckedPipeNetWorkCommand { get => _selectPipeNetWorkCommand; set => _selectPipeNetWorkCommand = value; }

        /// <summary>
        /// Gets or sets the select properties filter properties command.
        /// </summary>
        /// <value>
        /// The select properties filter properties command.
        /// </value>
        public AddInRelayCommand SelectPropertiesFilterPropertiesCommand { get => _selectPropertiesFilterPropertiesCommand; set => _selectPropertiesFilterPropertiesCommand = value; }

        /// <summary>
        /// Gets or sets the button click cancel command.
        /// </summary>
        /// <value>
        /// The button click cancel command.
        /// </value>
        public AddInRelayCommand ButtonClickCancelCommand { get; set; }

        /// <summary>
        /// Gets or sets the button click import command.
        /// </summary>
        /// <value>
        /// The button click import command.
        /// </value>
        public LicensedAddInRelayCommand ButtonClickImportCommand { get; set; }

        /// <summary>
        /// Gets or sets the refresh datagrid command.
        /// </summary>
        /// <value>
        /// The refresh datagrid command.
        /// </value>
        public LicensedAddInRelayCommand RefreshDatagridCommand { get; set; }

        /// <summary>
        /// Buttons the click fileupload.
        /// </summary>
        private void ButtonClickFileupload(object obj)
        {
            // Reloads the chosen file from disk while keeping the user's sheet selection.
            List<string> selectedSheets;

            // A missing file only shows an error and leaves the sheet list, caches and preview
            // untouched.
            if (!System.IO.File.Exists(FileSelectedPath))
            {
                MessageHandler.ShowMessage("File not found. Please try with different file.", MessageBoxIcon.Error);
                return;
            }
            // The selected names are captured first, because InitializeWorkbook rebuilds
            // ExcelSheets with every IsSelected set to false.
            selectedSheets = ExcelSheets.Where(sh => sh.IsSelected).Select(sh => sh.SheetName).ToList();
            // Re-reads the sheet names and clears the drawing-value list, which AddMissingColumns
            // refills as each sheet is loaded again.
            InitializeWorkbook(FileSelectedPath);
            wbToBeUpdated.WithLock(() =>
            {
                // The preview is emptied under the workbook lock before anything is reloaded.
                wbToBeUpdated.ActiveWorksheet.Cells.Clear();

            }
            );
            // Clears _alldatatable
            AttributeUtility.lstDwgAttributeValues.Clear();
            // Emptying the cache forces every selected sheet to be read again from disk by
            // ValidateAndShowPipePlannerAttributesInSheet.
            _allDataTables.Clear();

            // Restores the selection of the previously selected sheets
            ExcelSheets.Where(sheet => selectedSheets.Any(sheetName => sheet.SheetName == sheetName)).ToList().ForEach(sheet => sheet.IsSelected = true);

            // Filling data in Eview table and applying format
            ValidateAndShowPipePlannerAttributesInSheet(null);

        }

        /// <summary>
        /// Reads one sheet into a DataTable, caches it under the sheet name and gathers the drawing
        /// values of the parts it lists. It adds nothing when the file is gone, the sheet is empty
        /// or the name is already cached. Any exception is swallowed; callers detect a failed load
        /// by checking _allDataTables afterwards.
        /// </summary>
        private void UploadExcelSheetData(Sheets sheetInfo)
        {
            ProgressEventArgs progressEvent = new ProgressEventArgs();

            UpdateProgressState(-1, "Reading Excel Sheet", "Please wait...", true);
            try
            {
                if (System.IO.File.Exists(FileSelectedPath))
                {
                    // The counter starts at 0 and is incremented after the call reads it, so the
                    // progress value reported below is 20 * 0 = 0.
                    int currWorkSheetCount = 0;

                    //// From excel sheet get all data in LINQ table considering only first row as Column Names
                    DataTable dtTemp1 = ExcelOperations.GetExcelData(FileSelectedPath, sheetInfo.SheetName);

                    // Validate sheet data
                    if (dtTemp1 != null && dtTemp1.Rows.Count > 0)
                    {
                        // A sheet name that is already cached keeps its first table, and its
                        // drawing values are not collected a second time.
                        if (!_allDataTables.Keys.Contains(sheetInfo.SheetName))
                        {
                            _allDataTables.Add(sheetInfo.SheetName, dtTemp1);
                            // Drawing values are collected only after the table is cached, so if
                            // this step throws the sheet stays cached but its values are only
                            // partly collected.
                            AddMissingColumns(dtTemp1);
                        }
                        UpdateProgressState(20 * currWorkSheetCount++, "Reading Excel Sheet", "Please wait...", true);
                    }
                }
                UpdateProgressState(90, "Reading Excel Sheet", "Please wait...", true);
            }
            catch (System.Exception)
            {
                // On any failure the method just returns, and finally still closes the progress
                // display.
                return;
            }
            finally
            {
                FinishProgress();
            }
        }

        /// <summary>
        /// Buttons the click fileupload.
        /// </summary>
        private void SelectExcelFile(object obj)
        {
            // Shows progress and clears Ready while the file picker runs.
            UpdateProgressState(-1, "Selecting properties", "Please wait...", false);
            Ready = false;
            try
            {
                FileUpload();

                // A null property name tells bindings that every property changed, so command
                // enablement and the sheet list refresh together.
                RaisePropertyChanged(null);
            }
            catch (Exception exec)
            {
                // Errors from the picker or from reading sheet names are shown to the user rather
                // than logged.
                ExceptionHandler.Show(exec, "Error performing Button Click Import", WindowHandle);
            }
            finally
            {
                FinishProgress();
            }
        }

        /// <summary>
        /// Click event of Import button
        /// </summary>
        /// <param name="obj">The object.</param>
        public void ButtonClickImport(object obj)
        {
            // dtExcelImportValues stays null until a preview has been built, so Import needs at
            // least one preview first.
            if (AttributeUtility.dtExcelImportValues == null)
            {
                MessageHandler.ShowMessage("Please select atleast one property to import and edit", MessageBoxIcon.Asterisk);
                return;
            }
            // Imports the merged table as it is, including rows the preview skipped.
            ImportPipePlannerAttributes(AttributeUtility.dtExcelImportValues);
            RaisePropertyChanged(null);
        }

        /// <summary>
        /// Validates the and show PipePlanner attributes in sheet.
        /// </summary>
        private void ValidateAndShowPipePlannerAttributesInSheet(object obj)
        {
            // Builds the merged import table from every selected sheet, loading each sheet on
            // first use, and redraws the preview from it. Errors are logged, not shown.
            try
            {
                DataTable finalDataTable = new DataTable();

                // PartID is the primary key, so Merge matches rows across sheets by PartID. A part
                // listed in sheet A with a length and in sheet B with a slope becomes one row
                // holding both columns.
                DataColumn dcName = finalDataTable.Columns.Add("PartID", typeof(string));
                finalDataTable.PrimaryKey = new DataColumn[] { dcName };

                foreach (Sheets sheet in ExcelSheets)
                {
                    if (sheet.IsSelected)
                    {
                        // A sheet is read from disk only the first time it is selected after a
                        // reload.
                        if (!_allDataTables.ContainsKey(sheet.SheetName))
                        {
                            UploadExcelSheetData(sheet);
                        }
                        // Checked again because UploadExcelSheetData may have failed or skipped an
                        // empty sheet.
                        if (_allDataTables.ContainsKey(sheet.SheetName))
                        {
                            DataTable dtLoadedSheet = _allDataTables[sheet.SheetName];
                            if (dtLoadedSheet != null && dtLoadedSheet.Rows.Count > 0)
                            {
                                try
                                {
                                    // preserveChanges false lets a later sheet overwrite values of
                                    // the same PartID and column. MissingSchemaAction.Add adds
                                    // columns the merged table does not have yet.
                                    finalDataTable.Merge(dtLoadedSheet, false, MissingSchemaAction.Add);
                                }
                                catch (Exception)
                                {
                                    // A sheet that cannot be merged is skipped and the remaining
                                    // sheets are still merged.
                                    continue;
                                }
                            }
                        }
                    }
                }
                // The merged table becomes the shared import table even when it holds no rows, for
                // example when no sheet is selected; the preview is then left blank.
                if (finalDataTable != null)
                {
                    AttributeUtility.dtExcelImportValues = finalDataTable;
                    wbToBeUpdated.WithLock(() =>
                    {
                        ClearAndFillWorkbookWithPipePlannerAttributes(finalDataTable);
                    });
                }
            }
            catch (Exception exec)
            {
                ((AddIn)Commands.GetAddIn()).FileLogger.LogError($"Error occured while validating data table rows.Exception: {exec.Message}");
                // Failures here are only written to the add-in's file log; the preview keeps
                // whatever it showed before.
                return;
            }
        }

        /// <summary>
        /// Clears the and fill workbook with PipePlanner attributes.
        /// </summary>
        /// <param name="PPImportValues">The pp import values.</param>
        public void ClearAndFillWorkbookWithPipePlannerAttributes(DataTable PPImportValues)
        {
            // Redraws the preview: row 0 holds headers and data starts at row 1. Only columns that
            // map to a known attribute are written, so sheet column positions can differ from
            // table column positions. Errors are logged, and progress is always finished in
            // finally.
            try
            {
                // The sheet is cleared before the empty check, so an empty or null table leaves a
                // blank preview.
                wbToBeUpdated.ActiveWorksheet.Cells.Clear();

                if (PPImportValues == null || PPImportValues.Rows.Count == 0)
                {
                    return;
                }
                var importRowCount = PPImportValues.Rows.Count;
                var rowIndex = 1;
                // Attributes matched to the table's columns, plus a read-only PartID entry
                // appended last.
                var networkParts = GetPropertiesFromDataTable(PPImportValues);
                // Rows are keyed by the column named "opening name" (any letter case); without
                // that column nothing but the cleared sheet is left.
                var pipeNetworkColumn = GetPipeNetworkColumn(PPImportValues);

                if (pipeNetworkColumn == null)
                {
                    return;
                }

                // currRow counts only rows written; a row whose opening name is not a whole number
                // is skipped without leaving a gap in the sheet.
                int currRow = 0;
                int colIndex;

                foreach (System.Data.DataRow row in PPImportValues.Rows)
                {
                    long partId;
                    if ((row[pipeNetworkColumn.ColumnName] != null) && long.TryParse(row[pipeNetworkColumn.ColumnName].ToString(), out partId))
                    {
                        // colIndex advances only for matched columns, so every row writes its
                        // values into the same compact column order.
                        colIndex = 0;

                        foreach (DataColumn col in PPImportValues.Columns)
                        {
                            var pipeNetWorkPartId = partId;
                            var colNameActual = col.ColumnName;
                            // GetPropertyName splits the header into a tuple: Item1 is compared
                            // with attribute names and Item2 is used as the unit text for
                            // conversion.
                            var colInfo = Common.GetPropertyName(col.ColumnName);
                            // A column matches an attribute whose name, with linking words
                            // replaced by spaces, equals Item1 ignoring case. For catchment
                            // attributes it also matches the name with "CATCHMENT" removed and
                            // trimmed.
                            var partAttribute = networkParts.FirstOrDefault(p => p.Name.Replace(ApplicationConstants.PipeLinkingWords, " ").ToUpper().Equals(colInfo.Item1.ToUpper()) || (p.AttributeGroup.Equals(AttributeGroup.Catchment) && p.Name.ToUpper().Replace("CATCHMENT", "").Trim().Equals(colInfo.Item1.ToUpper())));
                            if (partAttribute != null)
                            {
                                // Headers are written once, while the first written row is being
                                // processed.
                                if (currRow == 0)
                                {
                                    var colName = colNameActual;
                                    // Rule headers get a suffix from AddRuleWord;
                                    // ToggleDatagridEditable strips it again with RemoveRuleWord
                                    // before matching.
                                    if (partAttribute.AttributeGroup == AttributeGroup.Rules)
                                        colName = colName.AddRuleWord();

                                    wbToBeUpdated.ActiveWorksheet.Cells[0, colIndex].Value = colName;
                                    Common.KeepActualValue(wbToBeUpdated.ActiveWorksheet.Cells[currRow, colIndex]);
                                }

                                // A null part means the id is not among the loaded drawing parts;
                                // that flag is passed to AddVaueToWorkBook and turns off the
                                // comparison below.
                                var part = Common._parts.FirstOrDefault(p => p.PipeNetworkPartId == pipeNetWorkPartId);

                                // Data goes one row below the header, which is why currRow + 1 is
                                // used.
                                Common.AddVaueToWorkBook(wbToBeUpdated.ActiveWorksheet.Cells[currRow + 1, colIndex], partAttribute.ToPropertyItem(), row[col.ColumnName] != null ? row[col.ColumnName].ToString() : string.Empty, part != null);

                                if (part != null)
                                {
                                    // The key column itself is never compared against the drawing.
                                    if (partAttribute.DisplayName.ToLower() != "opening name")
                                    {
                                        AttributeValue varValueofThisrow = null;
                                        if (part != null)
                                        {
                                            // The drawing value comes from the values
                                            // AddMissingColumns collected for this part id and
                                            // attribute id.
                                            varValueofThisrow = AttributeUtility.lstDwgAttributeValues.FirstOrDefault(a => a.PartId == part.PipeNetworkPartId && a.AttributeId == partAttribute.Id);
                                        }
                                        var colValue = row[col.ColumnName].ToString();

                                        bool areValuesTheSame = false;
                                        var doubleParse = false;
                                        // Attributes that carry a unit are compared as numbers,
                                        // after the sheet value is converted into the drawing's
                                        // unit.
                                        if(partAttribute.UnitType != UnitType.Unknown)
                                        {
                                            var dwgValue = varValueofThisrow?.Value;
                                           
                                           // Angles use a relative tolerance of 0.0001 of the
                                           // sheet value. For a sheet value of 90 the tolerance is
                                           // 0.009, so a drawing value of 90.005 counts as equal.
                                           // A non-numeric value throws here and ends the fill
                                           // through the outer catch.
                                           if (partAttribute.UnitType == UnitType.Angle)
                                            {
                                                
                                                colValue = GetUpdatedPropertyWithUnit(colValue, colInfo.Item2, partAttribute.UnitType);
                                                if (!string.IsNullOrWhiteSpace(colValue))
                                                {
                                                    var aDelta = Math.Abs(Convert.ToDouble(colValue) * 0.0001);
                                                    if (!string.IsNullOrWhiteSpace(dwgValue))
                                                    {
                                                        // The drawing angle is converted from
                                                        // PropUnitConverter.AngleUnit, while the sheet angle
                                                        // was converted from the unit in its own header.
                                                        dwgValue = GetUpdatedPropertyWithUnit(dwgValue, PropUnitConverter.AngleUnit, partAttribute.UnitType);

                                                        if (Math.Abs(Convert.ToDouble(colValue) - Convert.ToDouble(dwgValue)) <= aDelta)
                                                        {
                                                            areValuesTheSame = true;
                                                        }
                                                        // doubleParse is set only when both values are
                                                        // present, so only then does the numeric result
                                                        // decide whether the cell is marked.
                                                        doubleParse = true;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Other units use a relative tolerance of 1e-10 of
                                                // the sheet value (12.5 gives 1.25e-9). The drawing
                                                // value is compared as stored, without conversion.
                                                colValue = GetUpdatedPropertyWithUnit(colValue, colInfo.Item2, partAttribute.UnitType);
                                                if (!string.IsNullOrWhiteSpace(colValue))
                                                {
                                                    var aDelta = Math.Abs(Convert.ToDouble(colValue) * 0.0000000001);

                                                    if (!string.IsNullOrWhiteSpace(dwgValue))
                                                    {

                                                        if (Math.Abs(Convert.ToDouble(colValue) - Convert.ToDouble(dwgValue)) <= aDelta)
                                                        {
                                                            areValuesTheSame = true;
                                                        }
                                                        doubleParse = true;
                                                    }
                                                }
                                            }
                                        }
                                        // The cell is marked when the numeric comparison found a
                                        // difference. Without a numeric comparison it is marked
                                        // when there is no drawing value or the strings differ, so
                                        // a missing drawing value always counts as a change.
                                        if ((doubleParse && !areValuesTheSame) || !doubleParse && (varValueofThisrow == null || row[col.ColumnName] == null || varValueofThisrow.Value != colValue))
                                        {
                                            var attrGroup = partAttribute.AttributeGroup;
                                            // For catchment attributes with no drawing value the
                                            // cell text is blanked, but the cell is still coloured
                                            // below.
                                            if (attrGroup.Equals(AttributeGroup.Catchment))
                                            {
                                                if (varValueofThisrow == null || string.IsNullOrEmpty(varValueofThisrow.Value))
                                                {
                                                    wbToBeUpdated.ActiveWorksheet.Cells[currRow + 1, colIndex].Value = string.Empty;
                                                }
                                            }
                                            // Changed values are shown in green.
                                            wbToBeUpdated.ActiveWorksheet.Cells[currRow + 1, colIndex].Font.Color = SpreadsheetGear.Color.FromArgb(76, 153, 76);
                                        }
                                    }
                                }
                                // Each written column is autofitted after every row.
                                wbToBeUpdated.ActiveWorksheet.Cells[currRow + 1, colIndex].EntireColumn.AutoFit();
                                colIndex++;
                            }

                        }
                        currRow++;
                        // Progress fills 0 to 50 over the parsed rows using integer division; with
                        // 4 rows it reports 12, 25, 37, 50.
                        UpdateProgressState((rowIndex++ * 50) / importRowCount, "Reading Data Table to Workbook", "Please wait...", true);
                    }
                }

            }
            catch (System.Exception exec)
            {
                ((AddIn)Commands.GetAddIn()).FileLogger.LogError($"Error occured while filling the workbook.Exception: {exec.Message}");
                return;
            }
            finally
            {
                FinishProgress();
                // Tells the view to redraw the workbook even when the fill failed part way.
                RaisePropertyChanged(nameof(wbToBeUpdated));
            }
        }

        /// <summary>
        /// Converts a value written in the unit named by the header into the drawing unit for its
        /// kind. It returns the input unchanged when the value or unit text is blank, when the
        /// units already match, or for kinds it does not handle. Numbers are rebuilt with
        /// double.ToString in the current culture.
        /// </summary>
        private string GetUpdatedPropertyWithUnit(string propValue, string partAttribute, UnitType unitType)
        {
            if (string.IsNullOrWhiteSpace(partAttribute) || string.IsNullOrWhiteSpace(propValue)) return propValue;
            switch (unitType)
            {
                // Distance goes to the pipe network unit through AutoCAD's UnitsConverter; for
                // millimeters to meters the factor is 0.001, so "2500" becomes "2.5".
                case UnitType.Distance:
                    {
                        var propUnit = PropUnitConverter.ToEnumDistanceUnitType(partAttribute.ReplaceBracsToBlank());
                        if (propUnit != PropUnitConverter.PipeNetworkUnit)
                        {
                            var factor = UnitsConverter.GetConversionFactor(propUnit, PropUnitConverter.PipeNetworkUnit);
                            propValue = (propValue.ToGetDouble() * factor).ToString();
                        }
                        return propValue;
                    }

                // Dimension values use the same conversion with the dimension unit as target.
                case UnitType.Dimension:
                    {
                        var propUnit = PropUnitConverter.ToEnumDistanceUnitType(partAttribute.ReplaceBracsToBlank());
                        if (propUnit != PropUnitConverter.DimensionUnit)
                        {
                            var factor = UnitsConverter.GetConversionFactor(propUnit, PropUnitConverter.DimensionUnit);
                            propValue = (propValue.ToGetDouble() * factor).ToString();
                        }
                        return propValue;
                    }

                // Elevations convert to the elevation unit.
                case UnitType.Elevation:
                    {
                        var propUnit = PropUnitConverter.ToEnumDistanceUnitType(partAttribute.ReplaceBracsToBlank());
                        if (propUnit != PropUnitConverter.ElevationUnit)
                        {
                            var factor = UnitsConverter.GetConversionFactor(propUnit, PropUnitConverter.ElevationUnit);
                            propValue = (propValue.ToGetDouble() * factor).ToString();
                        }
                        return propValue;
                    }

                // Coordinates convert to the coordinates unit.
                case UnitType.Coordinates:
                    {
                        var propUnit = PropUnitConverter.ToEnumDistanceUnitType(partAttribute.ReplaceBracsToBlank());
                        if (propUnit != PropUnitConverter.CoordinatesUnit)
                        {
                            var factor = UnitsConverter.GetConversionFactor(propUnit, PropUnitConverter.CoordinatesUnit);
                            propValue = (propValue.ToGetDouble() * factor).ToString();
                        }
                        return propValue;
                    }
                case UnitType.Angle:
                    // Angle conversion is left entirely to PropUnitConverter, which receives the
                    // header's unit text.
                    return PropUnitConverter.ConvertToAngle(propValue, partAttribute);
                // Time and area take a single factor from the source unit alone, with no target
                // unit passed.
                case UnitType.Time:
                    {
                        var propUnit = PropUnitConverter.ToEnumTimeUnitType(partAttribute.ReplaceBracsToBlank());
                        if (propUnit != PropUnitConverter.TimeUnit)
                        {
                            var factor = PropUnitConverter.ToTimeUnitFactor(propUnit);
                            propValue = (propValue.ToGetDouble() * factor).ToString();
                        }
                        return propValue;
                    }

                case UnitType.Area:
                    {
                        var propUnit = PropUnitConverter.ToEnumAreaUnitType(partAttribute.ReplaceBracsToBlank());
                        if (propUnit != PropUnitConverter.AreaUnit)
                        {
                            var factor = PropUnitConverter.ToAreaUnitFactor(propUnit);
                            propValue = (propValue.ToGetDouble() * factor).ToString();
                        }
                        return propValue;
                    }
                default:
                    return propValue;
            }
        }

        /// <summary>
        /// Collects the drawing attribute values of the parts listed in the loaded sheet.
        /// </summary>
        /// <param name="dtLoadedSheet">The loaded sheet.</param>
        private void AddMissingColumns(DataTable dtLoadedSheet)
        {
            // Collects the drawing values that the preview compares against. It matches the
            // sheet's columns to attributes, reads those attributes for every drawing part listed
            // in the sheet, and keeps one value per row and matched column in
            // AttributeUtility.lstDwgAttributeValues.
            if (dtLoadedSheet == null)
            {
                return;
            }
            int excelRowCount = dtLoadedSheet.Rows.Count;
            int currRow = 1;

            ProgressEventArgs progressEvent = new ProgressEventArgs();
            // Unique (name, unit) pairs from the headers, with names uppercased, so later matching
            // compares uppercase text.
            var headers = GetAllUniqueColumnFromDataTable(dtLoadedSheet);
            var columns = headers.Select(g => g.Item1).ToList();

            // Every catchment attribute is requested whatever the columns are; other attributes
            // only when a column names them.
            List<PartAttribute> imortSheetAttributes = Common.allPipePlannerAttributes.Where(a => columns.Contains(a.Name.Replace(ApplicationConstants.PipeLinkingWords, " ").ToUpper()) ||
                                                        a.AttributeGroup.Equals(AttributeGroup.Catchment) || columns.Contains(a.DisplayName.Replace("CATCHMENT", " ").ToUpper())).ToList<PartAttribute>();

            //// Getting Property Value of All Part
            List<AttributeValue> lstAttributeValuesAllParts = AttributeUtility.GetAttributeValues(Common._parts.Where(p => dtLoadedSheet.Rows.FindRow(p.PipeNetworkPartId) != null).ToList(), imortSheetAttributes, Common.USAnalyticsSession);
            // Values for attribute ids 111 through 114 are dropped, so those attributes never get
            // a drawing value to compare with.
            lstAttributeValuesAllParts.RemoveAll(a => a.AttributeId >= 111 && a.AttributeId <= 114);

            for (int i = 0; i < dtLoadedSheet.Rows.Count; i++)
            {
                // The PartID column is required; if a sheet lacks it the indexer throws, and
                // UploadExcelSheetData swallows the exception after the sheet is already cached.
                var partIdObj = dtLoadedSheet.Rows[i]["PartID"];

                if ((partIdObj != null) && !string.IsNullOrEmpty(partIdObj.ToString()) && long.TryParse(partIdObj.ToString(), out long partId))
                {
                    PipeNetworkPart part = Common._parts.FirstOrDefault(x => x.PipeNetworkPartId == partId);
                    //// For each column in datatable
                    //// Get PP Property
                    for (int colIndex = 0; colIndex < columns.Count(); colIndex++)
                    {
                        var columnName = columns[colIndex];

                        // The catchment branch compares with columnName without uppercasing it,
                        // which works because GetAllUniqueColumnFromDataTable already uppercased
                        // the names.
                        PartAttribute property = imortSheetAttributes.FirstOrDefault(p => (p.Name.Replace(ApplicationConstants.PipeLinkingWords, " ").ToUpper() == columnName.ToUpper()) || p.DisplayName.Replace("CATCHMENT", " ").ToUpper() == columnName.ToUpper() || (p.AttributeGroup.Equals(AttributeGroup.Catchment) && (p.Name.ToUpper().Replace("CATCHMENT", "").Trim().Equals(columnName))));
                        if (property != null)
                        {
                            // A value must match the part, the attribute id and the display name;
                            // for catchments the name is compared without "CATCHMENT".
                            AttributeValue thisAttributeValue = lstAttributeValuesAllParts.FirstOrDefault(a => a.PartId == partId && a.AttributeId == property.Id && (a.AttributeName.ToUpper() == property.DisplayName.ToUpper() || property.AttributeGroup.Equals(AttributeGroup.Catchment) && a.AttributeName.ToUpper().Equals(property.DisplayName.Replace("CATCHMENT", "").Trim())));

                            if (thisAttributeValue != null)
                            {
                                // Values are appended and never replaced, so a part loaded from
                                // two sheets is listed twice, and the preview's FirstOrDefault
                                // uses the first one.
                                AttributeUtility.lstDwgAttributeValues.Add(thisAttributeValue);
                            }
                        }
                    }

                    // Progress runs 0 to 100 over the rows whose PartID parses.
                    ProgressReporter.RaiseProgressEvent(progressEvent, "Reading Excel Sheet", "Please wait...", (currRow++ * 100) / excelRowCount);
                }
            }
        }

        /// <summary>
        /// Returns the distinct (uppercased name, unit) pairs of the headers, taken from lowercased
        /// column names. A table with no rows returns an empty list, because the columns are read
        /// inside the row loop. Two headers that differ only in letter case collapse into one pair,
        /// while the same name with two units gives two pairs.
        /// </summary>
        private List<Tuple<string, string>> GetAllUniqueColumnFromDataTable(DataTable dtLoadedSheet)
        {
            var uniqueColumns = new List<Tuple<string, string>>();

            for (int rowIndex = 0; rowIndex < dtLoadedSheet.Rows.Count; rowIndex++)
            {
                for (int colIndex = 0; colIndex < dtLoadedSheet.Columns.Count; colIndex++)
                {
                    var nextNewColInfo = Common.GetPropertyName(dtLoadedSheet.Columns[colIndex].ColumnName.ToLower());
                    nextNewColInfo = new Tuple<string, string>(nextNewColInfo.Item1.ToUpper(), nextNewColInfo.Item2);
                    if (!uniqueColumns.Any(c => c.Item1.Equals(nextNewColInfo.Item1) && c.Item2.Equals(nextNewColInfo.Item2)))
                    {
                        uniqueColumns.Add(nextNewColInfo);
                    }

                }
            }
            return uniqueColumns;
        }

        /// <summary>
        /// Maps each column to its first matching attribute, in column order, so two columns naming
        /// the same attribute add it twice. A synthetic read-only PartID attribute is always
        /// appended at the end.
        /// </summary>
        private List<PartAttribute> GetPropertiesFromDataTable(DataTable dtLoadedSheet)
        {
            var properties = new List<PartAttribute>();

            foreach (DataColumn col in dtLoadedSheet.Columns)
            {

                var actualColumnName = col.ColumnName;
                var colName = Common.GetPropertyName(actualColumnName);

                PartAttribute property = Common.allPipePlannerAttributes.FirstOrDefault(a => a.Name.Replace(ApplicationConstants.PipeLinkingWords, " ").ToUpper().Equals(colName.Item1.ToUpper()) || a.DisplayName.Replace("CATCHMENT", " ").ToUpper() == colName.Item1.ToUpper() || (a.AttributeGroup.Equals(AttributeGroup.Catchment) && a.Name.ToUpper().Replace("CATCHMENT", "").Trim().Equals(colName.Item1.ToUpper())));
                if (property != null)
                {
                    properties.Add(property);
                }
            }
            properties.Add(new PartAttribute()
            {
                Name = "PartID",
                DisplayName = "PartID",
                IsReadOnly = true
            });
            return properties;
        }

        /// <summary>
        /// Returns the drawing parts whose id appears in the "opening name" column; ids that do not
        /// parse or are not loaded are skipped, and repeated ids are added again.
        /// </summary>
        private List<PipeNetworkPart> GetPipeNetworksFromDataTable(DataTable dtLoadedSheet)
        {
            var parts = new List<PipeNetworkPart>();

            foreach (DataRow a in dtLoadedSheet.Rows)
            {
                var pipeNetworkColumn = GetPipeNetworkColumn(dtLoadedSheet);
                long partId;

                if ((pipeNetworkColumn != null) && (a[pipeNetworkColumn.ColumnName] != null) && long.TryParse(a[pipeNetworkColumn.ColumnName].ToString(), out partId))
                {
                    var part = Common._parts.FirstOrDefault(x => x.PipeNetworkPartId == partId);
                    if (part != null)
                    {
                        parts.Add(part);
                    }
                }
            }
            return parts;
        }

        /// <summary>
        /// Returns the first column whose name is "opening name" in any letter case, or null.
        /// </summary>
        private DataColumn GetPipeNetworkColumn(DataTable dtLoadedSheet)
        {
            foreach (DataColumn dc1 in dtLoadedSheet.Columns)
            {
                if (dc1.ColumnName.ToLower() == "opening name")
                {
                    return dc1;
                }
            }
            return null;
        }

        /// <summary>
        /// Closes the import window through its dispatcher; BeginInvoke queues the close, so it
        /// runs after the current handler returns.
        /// </summary>
        private void FillWorkbookWithPipePlannerAttributes(object obj)
        {
            try
            {
                PipePlannerImportWindow.GetCurrentWindow().Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                {
                    PipePlannerImportWindow.GetCurrentWindow().Close();
                }));
            }
            catch (System.Exception exec)
            {
                ExceptionHandler.Show(exec, "Error occurred while closing pipe planner import dialog", WindowHandle);
            }
        }

        /// <summary>
        /// An empty result from the picker leaves the path, the sheet list and the caches as they
        /// were.
        /// </summary>
        private void FileUpload()
        {
            string fileOpened = Common.SelectExcelSheet();
            if (fileOpened != String.Empty)
            {
                FileSelectedPath = fileOpened;
                InitializeWorkbook(FileSelectedPath);
               
                // A new file clears the drawing values and cached sheets, so nothing from the
                // previous workbook is reused.
                AttributeUtility.lstDwgAttributeValues.Clear();
                _allDataTables.Clear();
            }
        }

        /// <summary>
        /// Rebuilds ExcelSheets from the workbook's sheet names, all unselected and numbered from 1
        /// in file order; sheets A and B get 1 and 2. If no names are returned the old list is
        /// kept; an empty path clears it. The drawing-value list is always cleared.
        /// </summary>
        private void InitializeWorkbook(string path)
        {
            if (!string.IsNullOrEmpty(path))
            {
                List<string> lstSheetNames = ExcelOperations.GetAllExcelSheetName(path);
                
                if (lstSheetNames != null && lstSheetNames.Count() > 0)
                {
                    ExcelSheets.Clear();

                    int sheetNoInDll = 1;
                    foreach (string s in lstSheetNames)
                    {
                        ExcelSheets.Add(new Sheets { SheetName = s, IsSelected = false, SheetNoInDll = sheetNoInDll });
                        sheetNoInDll++;
                    }
                }
            }
            else
            {
                ExcelSheets.Clear();
            }
            AttributeUtility.lstDwgAttributeValues.Clear();
        }

        /// <summary>
        /// Imports the pipe planner attributes into the drawing.
        /// </summary>
        public void ImportPipePlannerAttributes(DataTable PPImportValues)
        {
            // Writes the table's values into the drawing. The "opening name" column is required
            // and rows are matched to parts through PartID. Everything is written in one
            // transaction under a document lock, which is committed once after all rows.
            try
            {
                var commitToDwg = false;
                var networkParts = GetPropertiesFromDataTable(PPImportValues);
                var propertiesAddedToWorkbook = new List<PropertyItem>();
                // Each column's attribute is converted to a property item, so the id check below
                // can see which attributes the table holds.
                networkParts.ForEach(a =>  propertiesAddedToWorkbook.Add(a.ToPropertyItem()));
                var pipeNetworkParts = GetPipeNetworksFromDataTable(PPImportValues);
                // Without the key column the import stops silently, with no message.
                if (GetPipeNetworkColumn(PPImportValues) == null)
                {
                    return;
                }
                if ((PPImportValues != null) && (PPImportValues.Rows.Count > 0))
                {
                    // When a column maps to the attribute with id 120, Common.IsPipePartIDExists
                    // must succeed, or nothing is written.
                    if (propertiesAddedToWorkbook.Any(p => p.Id == 120) && !Common.IsPipePartIDExists(PPImportValues, pipeNetworkParts, Common._parts))
                    {
                        return;
                    }
                    // If anything throws before Commit, the transaction is disposed uncommitted
                    // and every change made in this import is rolled back.
                    using (Common.USAnalyticsSession.LockDocument())
                    {
                        using (Transaction tr = Common.USAnalyticsSession.Database.TransactionManager.StartTransaction())
                        {
                            foreach (DataRow a in PPImportValues.Rows)
                            {
                                var id = 0L;
                                // A PartID that is not a number gives id 0.
                                long.TryParse(Convert.ToString(a["PartID"]), out id);
                                var part1 = Common._parts.Where(x => x.PipeNetworkPartId == id).FirstOrDefault();

                                if (part1 != null)
                                {
                                    try
                                    {
                                        // Opened for write so SetAttributeValue can change it
                                        // inside this transaction.
                                        var dbObj = PipeNetworkUtility.GetDbObjectFromHandleWriteMode(part1.PipeNetworkPartId, Common.USAnalyticsSession, tr);

                                        // Pipes are told apart by exact type; every other part is
                                        // treated as a structure.
                                        var networkType = dbObj.GetType() == typeof(Pipe) ? NetworkType.Pipe : NetworkType.Structure;

                                        foreach (DataColumn dc in PPImportValues.Columns)
                                        {
                                            var colName = dc.ColumnName;
                                            var colInfo = Common.GetPropertyName(colName);
                                            colName = colInfo.Item1;
                                            // Only writable attributes of this part's network
                                            // type, or of both types, are eligible; the Pipe_In,
                                            // Pipe_Out and Calculated_Fields groups are left out.
                                            // Headers are matched after removing the pipe,
                                            // structure and rule words.
                                            PartAttribute property = Common.allPipePlannerAttributes.Where(x => (x.AttributeGroup != AttributeGroup.Pipe_In && x.AttributeGroup != AttributeGroup.Pipe_Out && x.AttributeGroup != AttributeGroup.Calculated_Fields) && (x.NetworkType == networkType || x.NetworkType == NetworkType.Both) && !x.IsReadOnly && (x.Name.ToUpper().Equals(colName.RemovePipeWord().RemoveStructureWord().Trim().RemoveRuleWord()) || x.DisplayName.Replace("CATCHMENT", " ").ToUpper().Equals(colName) || (x.AttributeGroup.Equals(AttributeGroup.Catchment) && x.Name.Replace("CATCHMENT", "").ToUpper().Trim().Equals(colName)))).FirstOrDefault();
                                            if (property != null)
                                            {
                                                var value = a[dc.ColumnName].ToString();
                                                if(property.UnitType != UnitType.Unknown)
                                                {
                                                    // Values are converted from the header's unit into
                                                    // the drawing unit before they are written.
                                                    value = GetUpdatedPropertyWithUnit(a[dc.ColumnName].ToString(), colInfo.Item2, property.UnitType);
                                                }
                                                
                                                AttributeUtility.SetAttributeValue(dbObj, Common.CivilDocument, Common.USAnalyticsSession, tr, property, value, true);
                                                // The flag is set for every matched value, even one
                                                // equal to the drawing, so the success message means
                                                // something was written, not that something changed.
                                                commitToDwg = true;
                                            }
                                        }
                                    }
                                    catch (System.Exception)
                                    {
                                        // A failure on any part ends the whole import; the outer
                                        // catch shows it and the window stays open.
                                        throw;
                                    }
                                }
                            }
                            tr.Commit();
                        }
                        if (commitToDwg)
                        {
                            MessageHandler.ShowMessage("Changes in properties are updated. Please verify my updating 'Show All Networks' ", MessageBoxIcon.Asterisk);
                            Common.RefreshPipePlannerListView();
                        }
                        else
                        {
                            MessageHandler.ShowMessage("No changes were made to selected properties to update.", MessageBoxIcon.Asterisk);
                        }
                        // After a commit the window closes whether or not anything was written.
                        Window.Close();
                        return;
                    }
                }
                // Reached when the table has no rows.
                MessageHandler.ShowMessage("No changes were made to selected properties to update.", MessageBoxIcon.Asterisk);
            }
            catch (System.Exception exec)
            {
                ExceptionHandler.Show(exec, "Error Performing Import PipePlanner Attribute button", WindowHandle);
            }
        }

        #endregion

        /// <summary>
        /// Raises the property changed.
        /// </summary>
        /// <param name="propName">Name of the property.</param>
        public void RaisePropertyChangedEventHandler(string propName = null)
        {
            // Lets code outside the view model raise notifications; a null name refreshes every
            // binding.
            RaisePropertyChanged(propName);
        }

        /// <summary>
        /// Toggles the datagrid visibility.
        /// </summary>
        public void ToggleDatagridVisibility()
        {
            // Redraws the preview from the shared import table, which shows its rows in their
            // unsorted order.
            wbToBeUpdated.WithLock(() =>
            {
                ClearAndFillWorkbookWithPipePlannerAttributes(AttributeUtility.dtExcelImportValues);
            }
            );
        }

        /// <summary>
        /// Toggles the datagrid editable.
        /// </summary>
        public void ToggleDatagridEditable(object sender, CellBeginEditEventArgs e)
        {
            // Runs when a cell edit starts: only a header cell inside the used columns triggers a
            // sort, and that column is redrawn sorted.
            wbToBeUpdated.WithLock(() =>
            {
                if ((wbToBeUpdated.ActiveCell.Column < wbToBeUpdated.ActiveWorksheet.UsedRange.ColumnCount) && (wbToBeUpdated.ActiveCell.Row == 0))
                {
                    // The header text is parsed again, and RemoveRuleWord undoes the suffix added
                    // to rule headers.
                    var colNameActual = wbToBeUpdated.ActiveCell.Value.ToString();
                    var colInfo = Common.GetPropertyName(colNameActual);
                    PartAttribute property = Common.allPipePlannerAttributes.Where(p => (p.Name.Replace(ApplicationConstants.PipeLinkingWords, " ").ToLower() == colInfo.Item1.RemoveRuleWord().ToLower()) || (p.AttributeGroup.Equals(AttributeGroup.Catchment) && (p.Name.ToUpper().Replace("CATCHMENT", "").Trim().Equals(colInfo.Item1.ToUpper())))).FirstOrDefault();
                    if (property != null)
                    {
                        // If sorting throws, finally redraws the unsorted table and the exception
                        // still propagates; a null sort result leaves the preview unchanged.
                        var dtTemp = AttributeUtility.dtExcelImportValues;
                        try
                        {
                            dtTemp = GetSortedDataTable(property, colInfo.Item2, SortOrder.None);
                        }
                        finally
                        {
                            if (dtTemp != null)
                            {
                                ClearAndFillWorkbookWithPipePlannerAttributes(dtTemp);
                            }
                        }
                    }
                }
            }
            );
        }

        /// <summary>
        /// Dws the grid pp property sorting.
        /// </summary>
        /// <param name="sortPP">The sort pp.</param>
        /// <returns></returns>
        public DataTable GetSortedDataTable(PartAttribute sortPP, string unit, SortOrder sortOrder = SortOrder.None)
        {
            // Sorts a copy of the shared import table by the clicked attribute. An explicit order
            // is applied as given. Otherwise a repeated click on the same key flips between
            // ascending and descending, and a new key starts ascending. Example: three clicks on
            // one column give Asc, Desc, Asc.
            DataView dataView = null;
            var rngUsed = wbToBeUpdated.ActiveWorksheet.UsedRange;
            var dt = AttributeUtility.dtExcelImportValues;
            // With no table or no rows nothing is sorted and null is returned; the remembered key
            // is left as it was.
            if (dt != null && dt.Rows.Count > 0) // its a toggle function means sometimes it will handle sorting in chnage already given to it
            {
                DataView dwOld = dt.DefaultView;
                var sortByPropertyDataType = AttributeDataType.StringAttribute;
                var sortByPartName = string.Empty;

                if (sortPP != null)
                {
                    sortByPropertyDataType = sortPP.DataType;

                    // The key is rebuilt in header form: linking words become spaces, "CATCHMENT"
                    // is removed for catchments, and the unit is appended after a space.
                    sortByPartName = sortPP.Name.Replace(ApplicationConstants.PipeLinkingWords, " ");
                    if (sortPP.AttributeGroup == AttributeGroup.Catchment)
                    {
                        sortByPartName = sortByPartName.Replace("CATCHMENT", "");
                    }
                    if (!string.IsNullOrWhiteSpace(unit))
                    {
                        sortByPartName = sortByPartName + " " + unit;
                    }
                }
                // The key column is sorted as a number, whatever type its attribute has.
                if (sortByPartName.ToLower() == "opening name")
                {
                    sortByPropertyDataType = AttributeDataType.DoubleAttribute;
                }
                if (sortOrder != SortOrder.None)
                {
                    dataView = Common.ApplySortOnExcelImport(dt, sortByPartName, sortByPropertyDataType, sortOrder);
                    // An explicit order is remembered, so a later click on the same key flips from
                    // it.
                    _currentSort = sortOrder;
                }
                else
                {
                    // Only a repeat of the last key flips the direction; the empty key from a null
                    // attribute never counts as a repeat.
                    if (!string.IsNullOrEmpty(_lastSortProperty) && (_lastSortProperty == sortByPartName))
                    {
                        if (_currentSort == SortOrder.Asc)
                        {
                            sortOrder = SortOrder.Desc;
                            _currentSort = SortOrder.Desc;
                        }
                        else
                        {
                            sortOrder = SortOrder.Asc;
                            _currentSort = SortOrder.Asc;
                        }
                        dataView = Common.ApplySortOnExcelImport(dt, sortByPartName, sortByPropertyDataType, sortOrder);
                    }
                    else
                    {
                        _currentSort = SortOrder.Asc;
                        // A new key starts ascending using the row comparer directly, rather than
                        // Common.ApplySortOnExcelImport.
                        dataView = dt.ApplySort((r1, r2) => Common.CompareDataRows(r1, r2, sortByPartName, sortByPropertyDataType), sortByPartName, sortByPropertyDataType, _currentSort);
                    }
                }
                _lastSortProperty = sortByPartName;
            }
            // ToTable returns a new table, so the shared import table keeps its original order.
            return dataView?.ToTable();
        }


        /// <summary>
        /// Adds the new pp attributes list view.
        /// </summary>
        /// <param name="pp">The pp.</param>
        private void AddPipeNetworks(PipeNetwork pp)
        {
            // Appends to the bound network collection, which notifies the view through
            // ObservableCollection.
            PipeNetworks.Add(pp);
        }
        #region command binding

        /// <summary>
        /// brings up the help menu
        /// </summary>
        /// <param name="sender">not used</param>
        /// <param name="e">not used</param>
        private void Help(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // Forwards to the one-argument Help overload with null.
            this.Help(null);
        }
        #endregion
    }
}
