using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Input;
using SpreadsheetGear;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.StyleManager.Helpers;
using TELBEZO.CIM.StyleManager.Settings;
using TELBEZO.CIM.StyleManager.Views.Windows;
using TELBEZO.Wpf.Shared.Commands;

namespace TELBEZO.CIM.StyleManager.ViewModels.Windows
{
    /// <summary>
    /// The compare window's view model (written from its callers and the window's controls): the styles to compare
    /// the drawing's with come from a sheet of a workbook (its first row names the columns) or from another drawing;
    /// they become the view model's compare table, and the main window compares them (MainViewModel.CompareDataMV).
    /// </summary>
    public class CompareViewModel : CivilViewModelBase
    {
        public CompareViewModel() : base(Commands.AddIn, "Compare")
        {
            CompareCommand = new AddInRelayCommand(a => Compare(), viewModel: this);
        }

        private string _workbookPath, _sheetName;

        public ICommand CompareCommand { get; }

        /// <summary>True to compare with a workbook's sheet, false with a drawing.</summary>
        public bool CompareWithSpreadsheet { get; set; } = true;
        /// <summary>The workbook to compare with; choosing one lists its sheets.</summary>
        public string WorkbookPath
        {
            get => _workbookPath;
            set { _workbookPath = value; if (File.Exists(value)) ReadSheetNames(); }
        }

        public ObservableCollection<string> SheetNames { get; } = new ObservableCollection<string>();
        public string SheetName { get => _sheetName; set { _sheetName = value; RaisePropertyChanged(); } }
        public string DrawingPath { get; set; }

        /// <summary>How imported rows find the drawing's: 1 by name, otherwise by layer and description.</summary>
        public int MatchByIndex
        {
            get => UserSettings.Default.MatchByCmbBoxIndex;
            set => UserSettings.Default.MatchByCmbBoxIndex = value;
        }

        private void ReadSheetNames()
        {
            SheetNames.Clear();
            foreach (string name in MainViewModel.GetWorkSheets(WorkbookPath) ?? Enumerable.Empty<string>()) SheetNames.Add(name);
            SheetName = SheetNames.FirstOrDefault();
        }

        /// <summary>Reads the styles to compare with into the compare table.</summary>
        public void LoadCompareTable()
        {
            if (!CompareWithSpreadsheet)
            {
                MainViewModel.GetTableData(Civil3DApiCalling.GetExternalStylesList(DrawingPath));
                return;
            }
            IWorksheet sheet = Factory.GetWorkbook(WorkbookPath).Worksheets[SheetName];
            IRange used = sheet.UsedRange;
            var table = new DataTable(SheetName);
            for (int c = 0; c < used.ColumnCount; c++) table.Columns.Add(sheet.Cells[0, c].Text);
            for (int r = 1; r < used.RowCount; r++)
                table.Rows.Add(Enumerable.Range(0, used.ColumnCount).Select(c => (object)sheet.Cells[r, c].Text).ToArray());
            MainViewModel.CompareStyleListDataTable = table;
        }

        private void Compare()
        {
            if (CompareWithSpreadsheet ? !File.Exists(WorkbookPath) : !File.Exists(DrawingPath)) return;
            LoadCompareTable();
            Close();
            MainWindow.Instance.CompareData();
        }
    }
}
