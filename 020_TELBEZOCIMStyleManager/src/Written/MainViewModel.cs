using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows.Input;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.StyleManager.Helpers;
using TELBEZO.CIM.StyleManager.Models;
using TELBEZO.CIM.StyleManager.Settings;
using TELBEZO.CIM.StyleManager.Views.Windows;
using TELBEZO.Wpf.Shared.Commands;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Controls;

namespace TELBEZO.CIM.StyleManager.ViewModels.Windows
{
    /// <summary>
    /// The members of the main view model that its pieces and its window name and no piece holds (written from their
    /// callers): its state (the style tables, the undo history, the export settings, the category tree), its start
    /// (LoadData: the licence, then the category tree and the drawing's styles), the commands of the window's buttons,
    /// and the names the pieces give one another's members. Nothing here names a WPF type in a field, so the view model
    /// loads where WPF does not.
    /// </summary>
    public partial class MainViewModel
    {
        // The style tables and the undo history are shared by every window (see CheckRedoUndoFlag).
        public static DataTable AllStyleListDataTable, CompareStyleListDataTable, RedoUndoStyleListDataTable;
        public static string SortColumn, Sort, CheckCategoryData;
        public static int RedoUndoCount, RedoUndosquence;
        private static string _settingsFilePath;

        /// <summary>Sheet column letters by column index (A, B, ... AZ).</summary>
        private static readonly string[] ArrayOfAlphabetString =
            Enumerable.Range(0, 52).Select(i => (i < 26 ? "" : ((char)('A' + i / 26 - 1)).ToString()) + (char)('A' + i % 26)).ToArray();

        private object _window;
        private ObservableCollection<StyleCategoryType> _allCategories = new ObservableCollection<StyleCategoryType>();
        private ObservableCollection<StyleCategoryType> _categoryTree = new ObservableCollection<StyleCategoryType>();
        private ObservableCollection<StyleInfo> _styleCollection = new ObservableCollection<StyleInfo>();
        private ObservableCollection<string> _sheetNames = new ObservableCollection<string>();
        private bool _IsBackwordEnabled, _IsForwordEnabled, _IsTrashEnabled, _IsExportEnabled, _IsNodeExpanded, _IStructureControlActive, _isExportButtonEnabled;
        private bool _styleObjectChecked = true, _styleLabelChecked = true, _styleTableChecked = true, _includeHeadersChecked = true;
        private string _ExportSheetName = "", _ExcelExportFilePath = "", _cmbSheetStyles = "", _txtStrartCellStyles = "A1", _txtSearchStyles, _folder;
        private string customFormatAddress = "", tableStyleCustomFormatAddress = "";
        private int _selectedSheetWritingOption, _selectedExportSheetIndex, noPath, count, UndoRedoInitStage, applyDifferenceCount, highlightDifferenceCount;

        private ObservableCollection<StyleCategoryType> _styleCategoryTypes => _allCategories;

        /// <summary>The window the view model serves (its dialogs' owner).</summary>
        public System.Windows.Window Window { get => (System.Windows.Window)_window; set => _window = value; }

        public int DataTableRowCount { get; set; }
        /// <summary>The grid's category filter (a row filter) and the name a new export sheet gets.</summary>
        public string CategoryNameList { get; set; } = "";
        public string ExportNameSheetName { get; set; } = "";
        /// <summary>0 when the window may close.</summary>
        public int CloseCheck { get; set; }

        public ICommand ReplaceCommand { get; }
        public ICommand CompareCommand { get; }
        public ICommand OptionsCommand { get; }
        public ICommand ApplyCommand { get; }
        public ICommand ExportCommand { get; }
        public ICommand BrowseExportFileCommand { get; }
        public ICommand UndoCommand { get; }
        public ICommand RedoCommand { get; }
        public ICommand TrashCommand { get; }
        public ICommand ExpandAllCommand { get; }
        public ICommand CollapseAllCommand { get; }
        public ICommand CloseWindowCommand { get; }

        public MainViewModel() : base(Commands.AddIn)
        {
            ReplaceCommand = new AddInRelayCommand(a => ShowReplaceDialog(a), viewModel: this);
            CompareCommand = new AddInRelayCommand(OpenCompareWindow, viewModel: this);
            OptionsCommand = new AddInRelayCommand(a => ShowOptionsDialog(a), viewModel: this);
            ApplyCommand = new AddInRelayCommand(ApplyCommandExecute, viewModel: this);
            ExportCommand = new AddInRelayCommand(MethodExportToExcelCommmand, viewModel: this);
            BrowseExportFileCommand = new AddInRelayCommand(ExportButtonCommandExecute, viewModel: this);
            UndoCommand = new AddInRelayCommand(UndoCommandExecute, viewModel: this);
            RedoCommand = new AddInRelayCommand(RedoCommandExecute, viewModel: this);
            TrashCommand = new AddInRelayCommand(MethodTrashWindow, viewModel: this);
            ExpandAllCommand = new AddInRelayCommand(ExpandAllCommandExecute, viewModel: this);
            CollapseAllCommand = new AddInRelayCommand(CollapseAllCommandExecute, viewModel: this);
            CloseWindowCommand = new AddInRelayCommand(CloseWindow, viewModel: this);
        }

        /// <summary>
        /// The window's start: the licence (a refusal throws LicenseNotFoundException), analytics, then the user's
        /// settings, the category tree and the drawing's styles, which become the first state of the undo history.
        /// </summary>
        public void LoadData()
        {
            InitializeLicense();
            StartAnalytics();
            UserSettings settings = UserSettings.Instance();
            _styleObjectChecked = settings.ShowObject;
            _styleLabelChecked = settings.ShowLabel;
            _styleTableChecked = settings.ShowTable;
            _includeHeadersChecked = settings.ShowIncludeHeader;
            _selectedSheetWritingOption = settings.SelectedSheetWritingOption;
            _ExcelExportFilePath = settings.ExcelExportFilePath ?? "";
            LoadStyleCategoryData();
            ReloadStyleCollection();
            CopyDataTableNull(AllStyleListDataTable);
            UndoRedoInitStage = 1;
        }

        /// <summary>
        /// The rows the grid shows: the styles of the selected categories that match the search, of the kinds the
        /// check boxes keep (object, label, table styles), in the user's column order.
        /// </summary>
        private DataTable GetModifiedStyleListDataTable()
        {
            DataView view = new DataView(AllStyleListDataTable);
            if (!string.IsNullOrEmpty(CategoryNameList))
            {
                view.RowFilter = CategoryNameList;
                view = new DataView(view.ToTable());
            }
            if (!string.IsNullOrEmpty(TxtSearchStyles))
            {
                view.RowFilter = TxtSearchStyle_TextChanged(TxtSearchStyles);
                view = new DataView(view.ToTable());
            }
            var kinds = new List<string>();
            if (!StyleObjectChecked) kinds.Add("'DATA'");
            if (!StyleLabelChecked) kinds.Add("'LAB'");
            if (!StyleTableChecked) kinds.Add("'TBL'");
            if (kinds.Count > 0) view.RowFilter = "TypeDataId NOT IN (" + string.Join(",", kinds) + ")";
            return view.ToTable(false, UserSettings.ColumnOrder.ToArray());
        }

        private DataTable GetAllStyleListDataTable() => AllStyleListDataTable;
        private DataTable GetStyleListDataTable() => AllStyleListDataTable;

        /// <summary>The search as a row filter: the text anywhere in a style's name, description, style or category name.</summary>
        private string TxtSearchStyle_TextChanged(string text)
        {
            string like = " LIKE '%" + EscapeLikeValue(text) + "%'";
            return "Name" + like + " OR Description" + like + " OR StyleName" + like + " OR CategoryName" + like;
        }

        private static IEnumerable<string> GetWorksheetNames(string path) => GetWorkSheets(path);

        /// <summary>A drop-down of the listed values (comma-separated) on the range.</summary>
        private void SetValidation(IRange range, string values) =>
            range.Validation.Add(ValidationType.List, ValidationAlertStyle.Stop, ValidationOperator.Between, values, null);

        private void AddValidation(IRange range, string values) => SetValidation(range, values);

        /// <summary>A readability bias: an angle in degrees.</summary>
        private void ApplyDefaultValidation(IRange range) =>
            range.Validation.Add(ValidationType.Decimal, ValidationAlertStyle.Stop, ValidationOperator.Between, "0", "360");

        private void LoadCategoryTree()
        {
            StyleCategoryTypes.Clear();
            LoadStyleCategoryData();
        }

        private void LoadStyleGrid() => MainWindow.GetInstance().BindSpreadsheetGearworksheet();

        /// <summary>The styles read from the drawing, and the tree's categories shown for the kinds the check boxes keep.</summary>
        private void ReloadStyleCollection()
        {
            StyleCollection = new ObservableCollection<StyleInfo>(Civil3DApiCalling.StyleInfoList ?? new List<StyleInfo>());
            UpdateCategoryVisibility();
        }

        private void RefreshStyleView() => MainWindow.GetInstance()?.BindSpreadsheetGearworksheet();

        /// <summary>An editable cell was selected: it is the one to return to.</summary>
        public void SetPrevControlBySheet(WorkbookView WbvSheet) => MainWindow.PrevCellValueEdit = WbvSheet.ActiveCell;

        /// <summary>A cell that can't be edited was selected: the last editable one is selected again.</summary>
        public void SetActiveCellBySheet(WorkbookView WbvSheet) => MainWindow.PrevCellValueEdit?.Activate();

        /// <summary>An imported value that differs from the drawing's: counted for the prompt.</summary>
        private void AddCompareResult(string key, string column, string importedValue, string drawingValue) =>
            CheckChangesCount(column, key, importedValue, drawingValue);

        /// <summary>An imported value that differs from the drawing's: written into the style table (or highlighted).</summary>
        private void ChangeValueAfterEditing(string key, string column, string importedValue, string drawingValue) =>
            CheckChanges(key, column, importedValue, drawingValue);

        /// <summary>Checks each data cell of the grid against its style's row (InPlaceTextNonEmpty per cell).</summary>
        private void InPlaceTextEdit(WorkbookView grid)
        {
            DataTable dataTable = GetAllStyleListDataTable();
            IRange range = grid.ActiveWorksheet.UsedRange;
            for (int rowIndex = 1; rowIndex < range.RowCount; rowIndex++)
            {
                IRange idcell = grid.ActiveWorksheet.Cells[range.WorkbookSet.GetAddress(rowIndex, UserSettings.ColumnId)];
                IRange editcell = grid.ActiveWorksheet.Cells[range.WorkbookSet.GetAddress(rowIndex, UserSettings.ColumnEditName)];
                DataTable oneRow = new DataView(dataTable) { RowFilter = "Id = '" + Convert.ToString(idcell.Value) + "'" }.ToTable(false, UserSettings.ColumnOrder.ToArray());
                if (oneRow.Rows.Count == 0) continue;
                for (int columnIndex = 0; columnIndex <= 28; columnIndex++)
                {
                    InPlaceTextNonEmpty(grid, range, rowIndex, editcell, oneRow, columnIndex);
                }
            }
        }
    }
}
