/*
 * A modal dialog for choosing layouts for a DrawingSettings instance. Select builds a tree view
 * model over the settings and shows it. OK writes the view model's dictionary into the settings,
 * and Cancel leaves the settings untouched. The view model is disposed when the window closes,
 * whichever way it is closed.
 */
using System;
using System.Windows;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.ViewModels;

namespace TELBEZO.CIM.LabelGenie.Windows
{
    /// <summary>
    /// Interaction logic for LayoutSelection.xaml
    /// </summary>
    public partial class LayoutSelection : Window
    {
        private readonly DrawingSettings drawingSettings;
        private DrawingSettings DrawingSettings { get { return drawingSettings; } }

        private readonly LayoutsTreeVM viewModel;
        internal LayoutsTreeVM ViewModel { get { return viewModel; } }

        private LayoutSelection(DrawingSettings drawingSettings)
        {
            InitializeComponent();
            this.drawingSettings = drawingSettings;
            Owner = MainWindow.GetInstance();
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            viewModel = new LayoutsTreeVM(drawingSettings);
            DataContext = ViewModel;
        }

        internal static void Select(DrawingSettings settings)
        {
            LayoutSelection f = new LayoutSelection(settings);
            f.ShowDialog();
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            // This replaces the whole CheckedLayouts value rather than merging into the existing
            // one.
            DrawingSettings.CheckedLayouts = ViewModel.CreateDictionary();
            Close();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // This runs after OK, Cancel or the title-bar close alike, so disposal happens on
            // every path.
            ViewModel?.Dispose();
        }
    }
}
