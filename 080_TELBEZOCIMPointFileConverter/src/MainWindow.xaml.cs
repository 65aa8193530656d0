using System.Linq;
using System.Windows;
using System.Windows.Controls;
using TELBEZO.CIM.PointFileConverter.ViewModels;

namespace TELBEZO.CIM.PointFileConverter
{
    /// <summary>
    /// The program's main window (written: the tree has none): shows a MainViewModel, closes on its Cancel and saves
    /// its values to the settings when closed.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow(MainViewModel viewModel)
        {
            InitializeComponent();
            Title = Properties.Resources.MainWindow_Title;
            DataContext = viewModel;
            viewModel.FilterComboBoxCommand = Close;
            Closed += (sender, e) => viewModel.SaveValuesToSettings();
        }

        private void FilesToConvert_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var viewModel = (MainViewModel)DataContext;
            viewModel.SelectedFilesToConvert.Clear();
            viewModel.SelectedFilesToConvert.AddRange(((ListBox)sender).SelectedItems.Cast<string>());
        }
    }
}
