/*
 * Backs the pipe-network edit window's spreadsheet view, its commands and the Excel export.
 * Sheet-writing options, sheet names and start cells set by the user feed the checks in
 * ExportToExcelFile, which writes through ExcelOperations.SaveIntoExcel. Row and column moves
 * rewrite the parts worksheet cell by cell and then rebuild PipeNetworkPartsAddedToWorkbook from
 * the order of IDs in column 0, so the list follows what the user sees. Every method that touches
 * WbViewParts takes its lock first and releases it in a finally block. Export and update both
 * check IsFormEnable and clear it while they run, so a second click cannot start another run.
 */
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.CIM.PipePlanner.Extension;
using TELBEZO.CIM.PipePlanner.UserControls;
using TELBEZO.CIM.PipePlanner.ViewModels.UserControls;
using TELBEZO.Util.CommonDialogs.Win32;
using TELBEZO.Wpf.Shared.Commands;
using SpreadsheetGear;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Forms;
using Path = System.IO.Path;


namespace TELBEZO.CIM.PipePlanner.ViewModels
{
    internal partial class ViewModelPipesEdit : CivilMainViewModelBase
    {
        /// <summary>
        /// Stores the chosen column and direction in fields and rebuilds the grid, so the ordering
        /// is applied by UpdatePipeNetworkElementsGridData rather than here.
        /// </summary>
        internal void SortDataGridPipeNetworkElementsByName(string sortColumn, ListSortDirection direction)
        {
            _currentPartsListSortDirection = direction;
            _currentPartsListSortColumn = sortColumn;
            UpdatePipeNetworkElementsGridData();
        }

        #region SpreadSheetView
        /// <summary>
        /// Also raises FilterTextBoxWidth, so anything bound to that width reads it again whenever
        /// this visibility changes.
        /// </summary>
        public Visibility PropertiesGridVisibility
        {
            get { return _propertiesGridVisibility; }
            set
            {
                _propertiesGridVisibility = value;
                RaisePropertyChanged(nameof(PropertiesGridVisibility));
                RaisePropertyChanged(nameof(FilterTextBoxWidth));
            }
        }
        /// <summary>
        /// Zero turns the split-sheet controls off and resets both start cells to "A1"; any other
        /// value turns them on. The pipe controls are turned on only when IsStructureOrPipeChecked
        /// is set.
        /// </summary>
        public int SelectedSheetWritingOption
        {
            get { return _selectedSheetWritingOption; }
            set
            {
                _selectedSheetWritingOption = value;
                RaisePropertyChanged();
                // SheetNames is cleared and both sheet names are emptied before the file is read
                // again, so no names from an earlier file stay behind.
                IsSplitSheetControlActive = value == 0 ? false : true;
                SheetNames.Clear();
                PipeSheetName = string.Empty;
                StructureSheetName = string.Empty;
                if (File.Exists(ExcelExportFilePath))
                {
                    FillSheetNames(ExcelExportFilePath);
                }
                // When the export file exists and has sheets, both the pipe and structure pickers
                // start on the first sheet. ExportToExcelFile later rejects that choice if both
                // are still the same while pipes and structures are split.
                if (SheetNames != null && SheetNames.Count() > 0)
                {
                    PipeSheetName = SheetNames[0];
                    StructureSheetName = SheetNames[0];
                }
                if (value == 0)
                {
                    IsPipeControlActive = false;
                    IsStructureControlActive = false;
                    PipeStartCell = "A1";
                    StructureStartCell = "A1";
                }
                else
                {
                    IsPipeControlActive = IsStructureOrPipeChecked ? true : false;
                    IsStructureControlActive = true;
                }
            }
        }
        public int SelectedStructureSheetIndex
        {
            get { return _selectedStructureSheetIndex; }
            set
            {
                _selectedStructureSheetIndex = value;
                RaisePropertyChanged(nameof(SelectedStructureSheetIndex));
            }
        }
        public int SelectedPipeSheetIndex
        {
            get { return _selectedPipeSheetIndex; }
            set
            {
                _selectedPipeSheetIndex = value;
                RaisePropertyChanged(nameof(SelectedPipeSheetIndex));
            }
        }
        public int SelectedTemplateIndex
        {
            get { return _selectedTemplateIndex; }
            set
            {
                _selectedTemplateIndex = value;
                RaisePropertyChanged(nameof(SelectedTemplateIndex));
            }
        }

        #region Commands
        public AddInRelayCommand OpenFileSelectionDialogCommand { get; private set; }
        public AddInRelayCommand CheckBoxCheckedPipeNetWorkCommand { get; private set; }
        public LicensedAddInRelayCommand ExportToExcelCommand { get; private set; }
        public LicensedAddInRelayCommand UpdateC3DCommand { get; private set; }
        public AddInRelayCommand SaveTemplateCommand { get; private set; }
        public AddInRelayCommand MoveAllPartsToMiddleCommand { get; private set; }
        public AddInRelayCommand MoveAllPartsFromMiddleCommand { get; private set; }
        public AddInRelayCommand MoveSelectedPartsToMiddleCommand { get; private set; }
        public AddInRelayCommand MoveSelectedPartsFromMiddleCommand { get; private set; }
        public AddInRelayCommand MoveSelectedPropertyToMiddleCommand { get; private set; }
        public AddInRelayCommand PickPartsFromCADCommand { get; private set; }
        public AddInRelayCommand CloseWindowCommand { get; private set; }
        public AddInRelayCommand MoveRowsUpCommand { get; private set; }
        public AddInRelayCommand MoveRowsDownCommand { get; private set; }
        public AddInRelayCommand MoveColumnsLeftCommand { get; private set; }
        public AddInRelayCommand MoveColumnsRightCommand { get; private set; }
        public AddInRelayCommand ExpandAllCategoriesCommand { get; private set; }
        public AddInRelayCommand CollapseAllCategoriesCommand { get; private set; }
        #endregion
        private void SaveTemplateFileDialog(object parameter)
        {
            SaveTemplateFile();
        }

        /// <summary>
        /// Writes the template, then points the template folder at the chosen file's folder. The
        /// file list is refreshed by hand only when the folder stays the same, and the newly saved
        /// template becomes the selected one.
        /// </summary>
        internal void SaveTemplateFile()
        {
            // Show save file dialog box
            string filePath = Common.SaveTemplateFileDialog();

            // Process save file dialog box results
            if (!string.IsNullOrEmpty(filePath))
            {
                SaveTemplateToFile(filePath);
                if (TemplateFolderPath != Path.GetDirectoryName(filePath))
                {
                    TemplateFolderPath = Path.GetDirectoryName(filePath);
                    UserSettings.Default.TemplatePath = TemplateFolderPath;
                }
                else
                {
                    UpdateTemplateFilesCollection();
                }
                TemplateFileName = string.Empty;
                MessageHandler.ShowMessage("Template saved successfully!", MessageBoxIcon.Information);
                SelectedTemplateIndex = TemplateFiles.IndexOf(Path.GetFileNameWithoutExtension(filePath));
            }
        }

        /// <summary>
        /// Reads the part IDs from column 0 of the active sheet, starting at row 1 below the header
        /// and skipping cells that are not numbers. It then sorts PipeNetworkPartsAddedToWorkbook
        /// by where each ID appears.
        /// </summary>
        private void ReorderPartsListAddedToWorkbook()
        {
            var lstPartsAdded = new List<long>();
            try
            {
                WbViewParts.GetLock();
                for (int i = 1; i < WbViewParts.ActiveWorksheet.UsedRange.RowCount; i++)
                {
                    object cellValue = WbViewParts.ActiveWorksheet.Cells[i, 0].Value;

                    if (cellValue != null)
                    {
                        long id = 0;
                        if (long.TryParse(cellValue.ToString(), out id))
                        {
                            lstPartsAdded.Add(id);
                        }
                    }
                }
            }
            finally
            {
                WbViewParts.ReleaseLock();
            }

            // A part whose ID is not in the sheet gets IndexOf -1 and sorts first. OrderBy is
            // stable, so parts with equal keys keep their current order.
            PipeNetworkPartsAddedToWorkbook = PipeNetworkPartsAddedToWorkbook.OrderBy(p => lstPartsAdded.IndexOf(p.NetworkPartId)).ToList();
        }

        /// <summary>
        /// Moves the selected block of rows by one, carrying the neighbouring row to the other side
        /// of it. For example, with rows 3 to 4 selected and moving up, rows 3 and 4 are written
        /// into 2 and 3, the old row 2 goes into row 4, and rows 2 to 3 are selected.
        /// </summary>
        private void MoveRows(IRange rangeSelection, bool bMoveUp = true)
        {
            // The extension decides whether the block can move inside the used range in the chosen
            // direction. If it cannot, the method returns and the sheet is left untouched.
            if (!rangeSelection.IsValidRowFoundToMove(WbViewParts.ActiveWorksheet.UsedRange.RowCount, bMoveUp))
                return;

            if (bMoveUp)
            {
                // The row the block moves over is read before the loop writes into it. Without
                // this, its data would be lost.
                PipeNetworkPart upperRowData = GetPartItemAtRowIndex(rangeSelection.Row - 1);
                for (int rowIndex = rangeSelection.Row; rowIndex < rangeSelection.Row + rangeSelection.RowCount; rowIndex++)
                {
                    PipeNetworkPart rowDataToReplace = GetPartItemAtRowIndex(rowIndex);
                    RefillPartToSheet(WbViewParts.ActiveWorksheet, rowIndex - 1, rowDataToReplace);
                }
                RefillPartToSheet(WbViewParts.ActiveWorksheet, rangeSelection.Row - 1 + rangeSelection.RowCount, upperRowData);
                WbViewParts.ActiveWorksheet.Cells.Range[rangeSelection.Row - 1, rangeSelection.Column, rangeSelection.Row - 2 + rangeSelection.RowCount, rangeSelection.Column - 1 + rangeSelection.ColumnCount].Select();
            }
            else
            {
                // Moving down with rows 3 to 4 selected, row 5 is kept first. The loop then goes
                // downward, writing 4 into 5 and then 3 into 4, so each source row is read before
                // a later step writes over it. The saved row then fills row 3.
                PipeNetworkPart lwoerRowData = GetPartItemAtRowIndex(rangeSelection.Row + rangeSelection.RowCount);
                for (int rowIndex = rangeSelection.Row + rangeSelection.RowCount - 1; rowIndex >= rangeSelection.Row; rowIndex--)
                {
                    PipeNetworkPart rowDataToReplace = GetPartItemAtRowIndex(rowIndex);
                    RefillPartToSheet(WbViewParts.ActiveWorksheet, rowIndex + 1, rowDataToReplace);
                }
                RefillPartToSheet(WbViewParts.ActiveWorksheet, rangeSelection.Row, lwoerRowData);
                WbViewParts.ActiveWorksheet.Cells.Range[rangeSelection.Row + 1, rangeSelection.Column, rangeSelection.Row + rangeSelection.RowCount, rangeSelection.Column - 1 + rangeSelection.ColumnCount].Select();
            }
            // The in-memory parts list is rebuilt from the new sheet order. The sort column is
            // cleared because the rows no longer follow any sort.
            ReorderPartsListAddedToWorkbook();
            _currentSortColumn = string.Empty;
        }

        /// <summary>
        /// Callers of MoveRows hold the workbook lock for the whole read-modify-select sequence,
        /// and it is released even if the move throws.
        /// </summary>
        public void MoveRowsUp(object parameter)
        {
            try
            {
                WbViewParts.GetLock();
                MoveRows(WbViewParts.RangeSelection);
            }
            finally
            {
                WbViewParts.ReleaseLock();
            }
        }

        public void MoveRowsDown(object parameter)
        {
            try
            {
                WbViewParts.GetLock();
                MoveRows(WbViewParts.RangeSelection, false);
            }
            finally
            {
                WbViewParts.ReleaseLock();
            }
        }

        /// <summary>
        /// Works like MoveRows but on columns. For each moved column it rewrites the header cell in
        /// row 0 with the property's display name and header formatting, then refills the column's
        /// values. For example, moving columns 4 to 5 left writes them into 3 and 4, puts the old
        /// column 3 into 5, and selects columns 3 to 4.
        /// </summary>
        private void MoveColumns(bool bMoveLeft = true)
        {
            try
            {
                WbViewParts.GetLock();
                IRange rangeSelection = WbViewParts.RangeSelection;
                // With no selection or zero columns selected there is nothing to move; the finally
                // block still releases the lock.
                if (rangeSelection == null || rangeSelection.ColumnCount <= 0)
                {
                    return;
                }

                if (bMoveLeft)
                {
                    PropertyItem prevColumnData = GetPropertyItemAtColumnIndex(rangeSelection.Column - 1);
                    for (int colIndex = rangeSelection.Column; colIndex < rangeSelection.Column + rangeSelection.ColumnCount; colIndex++)
                    {
                        PropertyItem colDataToReplace = GetPropertyItemAtColumnIndex(colIndex);
                        WbViewParts.ActiveWorksheet.Cells[0, colIndex - 1].Value = colDataToReplace.DisplayName;
                        Common.AddHeaderFormatting(WbViewParts.ActiveWorksheet.Cells[0, colIndex - 1]);
                        RefillAttributeToSheet(WbViewParts.ActiveWorksheet, colIndex - 1, colDataToReplace);
                    }
                    WbViewParts.ActiveWorksheet.Cells[0, rangeSelection.Column - 1 + rangeSelection.ColumnCount].Value = prevColumnData.DisplayName;
                    Common.AddHeaderFormatting(WbViewParts.ActiveWorksheet.Cells[0, rangeSelection.Column - 1 + rangeSelection.ColumnCount]);
                    RefillAttributeToSheet(WbViewParts.ActiveWorksheet, rangeSelection.Column - 1 + rangeSelection.ColumnCount, prevColumnData);
                    WbViewParts.ActiveWorksheet.Cells.Range[rangeSelection.Row, rangeSelection.Column - 1, rangeSelection.Row - 1 + rangeSelection.RowCount, rangeSelection.Column - 2 + rangeSelection.ColumnCount].Select();
                }
                else
                {
                    PropertyItem nextColumnData = GetPropertyItemAtColumnIndex(rangeSelection.Column + rangeSelection.ColumnCount);
                    // When moving right, the loop walks from the last selected column down to the
                    // first, so each column is read before the one to its right is overwritten.
                    for (int colIndex = rangeSelection.Column + rangeSelection.ColumnCount - 1; colIndex >= rangeSelection.Column; colIndex--)
                    {
                        PropertyItem colDataToReplace = GetPropertyItemAtColumnIndex(colIndex);
                        WbViewParts.ActiveWorksheet.Cells[0, colIndex + 1].Value = colDataToReplace.DisplayName;
                        Common.AddHeaderFormatting(WbViewParts.ActiveWorksheet.Cells[0, colIndex + 1]);
                        RefillAttributeToSheet(WbViewParts.ActiveWorksheet, colIndex + 1, colDataToReplace);
                    }
                    WbViewParts.ActiveWorksheet.Cells[0, rangeSelection.Column].Value = nextColumnData.DisplayName;
                    Common.AddHeaderFormatting(WbViewParts.ActiveWorksheet.Cells[0, rangeSelection.Column]);
                    RefillAttributeToSheet(WbViewParts.ActiveWorksheet, rangeSelection.Column, nextColumnData);
                    WbViewParts.ActiveWorksheet.Cells.Range[rangeSelection.Row, rangeSelection.Column + 1, rangeSelection.Row - 1 + rangeSelection.RowCount, rangeSelection.Column + rangeSelection.ColumnCount].Select();
                }
            }
            finally
            {
                WbViewParts.ReleaseLock();
            }
        }

        /// <summary>
        /// The window closes only if ShouldCloseOrChangeTab allows it for the network type of the
        /// current tab.
        /// </summary>
        public void CloseWindow(object parameters)
        {
            if (ShouldCloseOrChangeTab(SelectedNetworkTabIndex))
                PipePlannerEditWindow.Instance.Close();
        }

        /// <summary>
        /// Checks only the workbook that belongs to the given network type: the pipe workbook here,
        /// or the pressure-network view model's workbook. It returns false only when that workbook
        /// has unapplied edits and the user declines the warning; otherwise it returns true.
        /// </summary>
        internal bool ShouldCloseOrChangeTab(PipeNetworkType pipeNetworkType)
        {
            if (((pipeNetworkType == PipeNetworkType.PipeNetwork && WbViewParts.IsWorkbookViewEdited(_isMiddleGridEdited))
                || (pipeNetworkType == PipeNetworkType.PressureNetwork
                && PressureNetworkEditUserControlViewModel.WbViewParts.IsWorkbookViewEdited(PressureNetworkEditUserControlViewModel.isMiddleGridEdited)))
                && !MessageHandler.ConfirmDialog("Some property edits have not been applied to the drawing. Do you still wish to cancel?", MessageBoxIcon.Warning))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Editing in the workbook view is ended before picking parts, so a cell still being edited
        /// is not left open while new rows are added.
        /// </summary>
        public void PickPartsFromCAD(object parameters)
        {

            WbViewParts.EndEditWorkbookView();

            AddSelectedPartsFromDocument();
        }

        /// <summary>
        /// Takes the parts selected in the drawing and adds those matching the current tab to the
        /// workbook, or all of them on any other tab. The other part type is recorded directly in
        /// the attribute table and lists, skipping IDs already there. Any network holding a picked
        /// part is then marked selected, and the window is brought back to the front.
        /// </summary>
        private void AddSelectedPartsFromDocument()
        {
            List<PipeNetworkPart> parts = PipeNetworkUtility.GetPipeNetworkPartsFromSelection();

            if (parts != null && parts.Count() > 0)
            {
                List<PipeNetworkPart> selectedTypeParts = new List<PipeNetworkPart>();
                // On the Structure tab only structures go through AddPartsToWorkBook; on the Pipe
                // tab only pipes do. Any other tab passes the whole selection through.
                if (SelectedTabIndex == WorkbookSheet.Structure)
                {
                    selectedTypeParts.AddRange(parts.Where(p => p.Type == NetworkType.Structure));
                }
                else if (SelectedTabIndex == WorkbookSheet.Pipe)
                {
                    selectedTypeParts.AddRange(parts.Where(p => p.Type == NetworkType.Pipe));
                }
                else
                {
                    selectedTypeParts = parts;
                }

                AddPartsToWorkBook(selectedTypeParts);

                List<PipeNetworkPart> addedParts = new List<PipeNetworkPart>();

                if (SelectedTabIndex == WorkbookSheet.Pipe)
                {
                    if (parts.Any(p => p.Type == NetworkType.Structure))
                    {
                        addedParts.AddRange(parts.Where(p => p.Type == NetworkType.Structure && !PipeNetworkPartsAddedToWorkbook.Any(s => s.NetworkPartId == p.NetworkPartId)));
                    }
                }
                if (SelectedTabIndex == WorkbookSheet.Structure)
                {
                    if (parts.Any(p => p.Type == NetworkType.Pipe))
                    {
                        addedParts.AddRange(parts.Where(p => p.Type == NetworkType.Pipe && !PipeNetworkPartsAddedToWorkbook.Any(pipe => pipe.NetworkPartId == p.NetworkPartId)));
                    }
                }

                // These parts of the other type were not shown on the current sheet, so they are
                // written into the attribute table, taken off the left grid and added to the
                // workbook list here instead.
                if (addedParts.Count > 0)
                {
                    FillAttributeToDataTable(PropertiesAddedToWorkbook, addedParts);
                    RemoveLeftGridItem(addedParts);
                    PipeNetworkPartsAddedToWorkbook.AddRange(addedParts);
                }

                UpdatePipeNetworkElementsGridData();
                bool shouldUpdateParts = false;
                // Each unselected network that owns a picked part is switched on.
                // OnNetworkSelectionChanged then runs once, however many networks changed.
                foreach (var pipeNetwork in PipeNetworks)
                {
                    if (!pipeNetwork.IsSelected && parts.Any(x => x.NetworkInformation.NetworkId == pipeNetwork.NetworkId))
                    {
                        pipeNetwork.IsSelected = true;
                        shouldUpdateParts = true;
                    }
                }
                if (shouldUpdateParts)
                {
                    this.OnNetworkSelectionChanged(null);
                }
                EnabledDisabledOKApplyExportButtons();
            }

            // Runs whether or not anything was picked. Setting Topmost on and then off brings the
            // window in front of the drawing without leaving it always on top.
            PipePlannerEditWindow.Instance.WindowState = WindowState.Normal;
            PipePlannerEditWindow.Instance.Topmost = true;
            PipePlannerEditWindow.Instance.Topmost = false;
            PipePlannerEditWindow.Instance.Activate();
        }

        /// <summary>
        /// Sends the export to the pipe network or the pressure network depending on the active
        /// tab. It does nothing while the form is disabled, so a click during a running export is
        /// ignored.
        /// </summary>
        public void ExportToExcel(object parameter)
        {
            if (IsFormEnable)
            {
                if (SelectedNetworkTabIndex == PipeNetworkType.PipeNetwork)
                {
                    ExportPipeNetwork();
                }
                else
                {
                    PressureNetworkEditUserControlViewModel.ExportPressureNetwork();
                }
				RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The form is disabled for the whole export and re-enabled in finally, which also clears
        /// the edited flag for the middle grid even if the export fails.
        /// </summary>
        private void ExportPipeNetwork()
        {
            IsFormEnable = false;
            try
            {
                GetPropertiesAddedToCurrentTab();
                ExportToExcelFile();
            }
            finally
            {
                IsFormEnable = true;
                _isMiddleGridEdited = false;
            }
        }

        /// <summary>
        /// Checks the target in order: fully qualified path, existing folder, parts to export, and
        /// an .xlsx or .xls name. Any non-zero writing option also needs the file, the sheet names
        /// and the start cells. After the user confirms any overwrite, the list is reordered to
        /// match the sheet, saved, and the file is opened. Any exception becomes an error message,
        /// and the lock is released in every case.
        /// </summary>
        private void ExportToExcelFile()
        {
            try
            {
                WbViewParts.GetLock();
                WbViewParts.EndEdit();
                // check directory exist or not
                if (!ExcelExportFilePath.IsPathFullyQualified())
                {
                    MessageHandler.ShowMessage("Directory not exist", MessageBoxIcon.Information);
                    return;
                }
                if (!Directory.Exists(Path.GetDirectoryName(ExcelExportFilePath)))
                {
                    MessageHandler.ShowMessage("Directory not exist", MessageBoxIcon.Information);
                    return;
                }

                if (PipeNetworkPartsAddedToWorkbook.Count() > 0)
                {
                    if (ExcelExportFilePath.ToLower().ToString().Contains(".xlsx") || ExcelExportFilePath.ToLower().ToString().Contains(".xls"))
                    {
                        // Option 1 writes into sheets of an existing workbook, so the file must
                        // already exist and the chosen sheets and start cells are checked before
                        // anything is written.
                        if (SelectedSheetWritingOption == 1)
                        {
                            if (!File.Exists(ExcelExportFilePath))
                            {
                                MessageHandler.ShowMessage("File does not exist", MessageBoxIcon.Information);
                                return;
                            }

                            if (IsStructureOrPipeChecked)
                            {
                                if (PipeSheetName == StructureSheetName)
                                {
                                    MessageHandler.ShowMessage("Please select different sheets to overwrite for Pipe & Structure", MessageBoxIcon.Information);
                                    return;
                                }
                                if (string.IsNullOrEmpty(PipeStartCell))
                                {
                                    MessageHandler.ShowMessage("The starting cell address for Pipe sheet should not be empty", MessageBoxIcon.Information);
                                    return;
                                }
                                // The start cell must be letters followed by digits. For example
                                // "B12" passes, while "12B" and "B" fail.
                                if (!Regex.IsMatch(PipeStartCell, "^([A-Za-z]+)(\\d+)$"))
                                {
                                    MessageHandler.ShowMessage("Please enter valid starting cell address for Pipe sheet", MessageBoxIcon.Information);
                                    return;
                                }
                            }
                            // With pipes and structures split, these checks apply to the Structure
                            // sheet; otherwise that one sheet takes all parts, and the messages
                            // name it "All".
                            string sheetName = IsStructureOrPipeChecked ? "Structure" : "All";
                            if (string.IsNullOrEmpty(StructureStartCell))
                            {
                                MessageHandler.ShowMessage("The starting cell address for " + sheetName + " sheet should not be empty", MessageBoxIcon.Information);
                                return;
                            }
                            if (!Regex.IsMatch(StructureStartCell, "^([A-Za-z]+)(\\d+)$"))
                            {
                                MessageHandler.ShowMessage("Please enter valid starting cell address for " + sheetName + " sheet", MessageBoxIcon.Information);
                                return;
                            }

                            // Each target sheet must pass IsPipeNetworkEportedExcel before export.
                            // The pipe sheet is checked only when pipes and structures are split.
                            IWorkbook activeWorkbook = Factory.GetWorkbook(ExcelExportFilePath);
                            if (!activeWorkbook.Worksheets[StructureSheetName].IsPipeNetworkEportedExcel())
                            {
                                MessageHandler.ShowMessage(string.Format("Can not export 'Structure' to '{0}' excel sheet, Please select another sheet.", StructureSheetName), MessageBoxIcon.Information);
                                return;
                            }
                            if (IsStructureOrPipeChecked && !activeWorkbook.Worksheets[PipeSheetName].IsPipeNetworkEportedExcel())
                            {
                                MessageHandler.ShowMessage(string.Format("Can not export 'Pipe' to '{0}' excel sheet, Please select another sheet.", PipeSheetName), MessageBoxIcon.Information);
                                return;
                            }
                        }

                        // Raise export confirmation dialog if the file already exists
                        if (File.Exists(ExcelExportFilePath) && 
                            !MessageHandler.ConfirmDialog("The output spreadsheet file already exists. This command will update the file and the changes cannot be undone. Do you want to continue?", 
                                                                                                    MessageBoxIcon.Warning))
                        {
                            return;
                        }

                        // The list is put into the current sheet order first, so the file gets
                        // rows in the order the user sees them.
                        ReorderPartsListAddedToWorkbook();
                        if (ExcelOperations.SaveIntoExcel(ExcelExportFilePath, IsExportHeader, PipeNetworkPartsAddedToWorkbook, PropertiesAddedToWorkbook, PropertyColumnsOrderInSheets, GetCustomCellValuesToTemplate(), IsStructureOrPipeChecked, PipeSheetName, StructureSheetName, SelectedSheetWritingOption != 0, PipeStartCell, StructureStartCell, _dtMiddleGrid))
                        {
                            // The sheet names are read again from the saved file, so the sheet
                            // pickers include any sheets the save created.
                            FillSheetNames(ExcelExportFilePath);

                            ProcessStartInfo Info = new ProcessStartInfo(ExcelExportFilePath)
                            {
                                UseShellExecute = true
                            };
                            // The file is first opened through the shell, which uses the program
                            // associated with the file. If that throws, it is started again
                            // without the shell.
                            try
                            {
                                Process.Start(Info);
                            }
                            catch
                            {
                                Info.UseShellExecute = false;
                                Process.Start(Info);
                            }
                        }
                        else
                        {
                            MessageHandler.ShowMessage("Failed to export data", MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        MessageHandler.ShowMessage("Please use .xlsx extension to export", MessageBoxIcon.Information);
                    }
                }
                else
                {
                    MessageHandler.ShowMessage("There is no data to export", MessageBoxIcon.Information);
                }
            }
            catch (System.Exception ex)
            {
                MessageHandler.ShowMessage(ex.Message, MessageBoxIcon.Error);
            }
            finally
            {
                WbViewParts.ReleaseLock();
            }
        }

        /// <summary>
        /// Turns a 1-based column number into Excel letters, treating the letters as base 26 with
        /// no zero digit. For example 28: (28-1)%26 = 1 gives "B", then (28-2)/26 = 1 gives "A", so
        /// the result is "AB". Zero or a negative number gives an empty string.
        /// </summary>
        public string GetExcelColumnLetter(int column)
        {
            string columnName = string.Empty;
            decimal dividend = column;
            while (dividend > 0)
            {
                decimal remainder = (dividend - 1) % 26;
                columnName = (char)(65 + remainder) + columnName; // ASCII 'A' is 65
                dividend = (dividend - (remainder + 1)) / 26;
            }
            return columnName;
        }

        /// <summary>
        /// Uses only the part attributes whose Id matches one of the given properties, then gets
        /// their values for the given parts.
        /// </summary>
        private List<AttributeValue> GetAttributesValues(List<PipeNetworkPart> parts, List<PropertyItem> properties)
        {
            return AttributeUtility.GetAttributeValues(parts, PartAttributes.Where(p => properties.Any(prop => prop.Id == p.Id)));
        }

        /// <summary>
        /// Applies the edits to the drawing for the active network type. The form is disabled
        /// during the update, and in finally it is re-enabled and the middle-grid and catchment
        /// edit flags are cleared, even if the update throws.
        /// </summary>
        public void UpdateC3D(object parameter)
        {
            if (IsFormEnable)
            {
                IsFormEnable = false;
                try
                {
                    if (SelectedNetworkTabIndex == PipeNetworkType.PipeNetwork)
                    {
                        UpdateC3DFile(parameter, _dtMiddleGrid);
                    }
                    else
                    {
                        PressureNetworkEditUserControlViewModel.UpdateC3DFile(parameter);
                    }
                }
                finally
                {
                    IsFormEnable = true;
                    _isMiddleGridEdited = false;
                    Common.IsCatchmentPropertiesEdited = false;
                }
            }
        }

        #endregion
    }
}
