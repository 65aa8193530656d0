/*
 * A dialog shows a workbook in a SpreadsheetGear view so the user can pick the cell where an
 * export starts. After loading, the view model opens the named sheet. The OK button or an attempt
 * to edit a cell reads the active cell into ExportStartCell and closes the dialog with a true
 * result.
 */
using TELBEZO.CIM.StyleManager.ViewModels;
using SpreadsheetGear;
using System;
using System.Windows;
using System.Windows.Controls;

namespace TELBEZO.CIM.StyleManager.Views.Windows
{

    /// <summary>
    /// Interaction logic for SelectExportStartingCellWindow.xaml
    /// </summary>
    public partial class SelectExportStartingCellWindow : Window
    {
        internal static SelectExportStartingCellWindow Instance { get; private set; }

        public string ExportStartCell { get; private set; }

        public string SheetName { get; set; }

        public SelectExportStartingCellWindow(bool _isExports, string _excelFileName,string _sheetName)
        {
            Instance = this;
            InitializeComponent();
            SheetName = _sheetName;
            this.DataContext = new ViewModelSelectStartingCell(_excelFileName);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            ViewModel.OpenWorkBook(wbSelectCell, SheetName);
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            getSelectedRangeAndSetDialogResult();
        }

        private void wbSelectCell_CellBeginEdit(object sender, SpreadsheetGear.Windows.Controls.CellBeginEditEventArgs e)
        {
            // The edit is cancelled, so starting an edit picks the cell and leaves the workbook
            // unchanged.
            e.Cancel = true;
            getSelectedRangeAndSetDialogResult();
        }

        private void getSelectedRangeAndSetDialogResult()
        {
            try
            {
                wbSelectCell.GetLock();
                if (wbSelectCell.ActiveCell != null)
                {
                    // If the text reads "$B$3", the split gives "", "B" and "3", so
                    // ExportStartCell becomes "B3".
                    string[] activeCellText = wbSelectCell.ActiveCell.ToString().Split('$');
                    this.ExportStartCell = activeCellText[1] + activeCellText[2];
                }
            }
            finally
            {
                wbSelectCell.ReleaseLock();
                // Because this is in finally, the dialog closes with a true result even when no
                // cell is active, and ExportStartCell then keeps its earlier value.
                DialogResult = true;
            }
        }

        ViewModelSelectStartingCell ViewModel => (ViewModelSelectStartingCell)this.DataContext;
    }
}
