/*
 * Shows a DataTable of sheet parameters through the SheetParametersViewModel held in DataContext.
 * The constructor subscribes to RequestClose so the view model can close the window, then hands it
 * the table. The edit button refreshes the grid in the shared CreateNewSheetsWindow instance.
 */
using System.CodeDom.Compiler;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using TELBEZO.RET.SheetAssistant.ViewModels;

namespace TELBEZO.RET.SheetAssistant.Views.Windows
{
  public partial class SheetParametersWindow : Window
  {
    internal static SheetParametersWindow CreateNewSheetProperties { get; private set; }

    public SheetParametersWindow(DataTable dataTable)
    {
      this.InitializeComponent();
      this.ViewModel.RequestClose += ViewModel_ExitEvent;
      this.ViewModel.Data = dataTable;
    }

    public bool Ready { set{ ViewModel.Ready = value; } }

    private SheetParametersViewModel ViewModel => (SheetParametersViewModel)this.DataContext;

    private void EditParameterNameValueButton_Click(object sender, RoutedEventArgs e)
    {
      CreateNewSheetsWindow.Instance.RefreshDataGrid();
    }

    private void ViewModel_ExitEvent()
    {
      Close();
    }
  }
}
