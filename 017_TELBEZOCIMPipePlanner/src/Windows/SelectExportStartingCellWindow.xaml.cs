/*
 * Shows the given sheet in a grid dialog and returns the user's chosen cell as a column-and-row
 * address; the view model fills the grid on load, and OK or an attempted cell edit confirms the
 * choice.
 */
using System.Windows;
using TELBEZO.CIM.PipePlanner.ViewModels;

namespace TELBEZO.CIM.PipePlanner.Windows;

/// <summary>
/// Interaction logic for SelectExportStartingCellWindow.xaml
/// </summary>
public partial class SelectExportStartingCellWindow : Window
{
    internal static SelectExportStartingCellWindow Instance { get; private set; }

    private ViewModelSelectStartingCell ViewModelSelectStartingCell => (ViewModelSelectStartingCell)DataContext;

    public string SelectedStartCell { get; private set; }
    public string SheetName { get; set; }
    
    public SelectExportStartingCellWindow(string _excelFileName, string _sheetName)
    {
        Instance = this;
        InitializeComponent();

        SheetName = _sheetName;
        DataContext = new ViewModelSelectStartingCell(_excelFileName);
    }

    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
        ViewModelSelectStartingCell.FillGrid(wbSelectCell, SheetName);
    }

    private void BtnOk_Click(object sender, RoutedEventArgs e)
    {
        SelectCell();
    }

    private void wbSelectCell_CellBeginEdit(object sender, SpreadsheetGear.Windows.Controls.CellBeginEditEventArgs e)
    {
        // Cancelling keeps the sheet unchanged, so starting an edit acts as a second way to
        // confirm.
        e.Cancel = true;
        SelectCell();
    }

    private void SelectCell()
    {
        try
        {
            // The lock is released in finally, so it is freed even if reading the active cell
            // throws.
            wbSelectCell.GetLock();

            if (wbSelectCell.ActiveCell != null)
            {
                // An absolute address such as $B$3 splits into an empty part, B and 3, giving B3.
                var cell = wbSelectCell.ActiveCell.ToString().Split('$');
                SelectedStartCell = cell[1] + cell[2];
            }
        }
        finally
        {
            wbSelectCell.ReleaseLock();
            // With no active cell, this still closes the dialog as confirmed and leaves
            // SelectedStartCell null.
            DialogResult = true;
        }
    }
}
