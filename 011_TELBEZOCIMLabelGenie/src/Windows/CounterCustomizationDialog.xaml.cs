/*
 * Shows a modal dialog for editing a counter part's customization. ModalDisplay builds the dialog
 * over a view model made from the label settings, drawing settings and part. Only OK writes the
 * view model's Customization back onto the part.
 */
using System.Windows;
using TELBEZO.CIM.LabelGenie.ViewModels;

namespace TELBEZO.CIM.LabelGenie.Windows
{
    partial class CounterCustomizationDialog
    {
        private readonly CounterCustomizationVM _vm;

        CounterCustomizationDialog(
            Classes.Settings.LabelSettings labelSettings,
            Classes.Settings.DrawingSettings drawingSettings,
            Classes.Settings.OverrideParts.CounterPart labelPart
        )
        {
            InitializeComponent();
            _vm = new CounterCustomizationVM(labelSettings, drawingSettings, labelPart);
            DataContext = _vm;
        }

        internal static void ModalDisplay
        (
            Classes.Settings.LabelSettings labelSettings,
            Classes.Settings.DrawingSettings drawingSettings,
            Classes.Settings.OverrideParts.CounterPart labelPart
        )
        {
            // The main window is the owner, so CenterOwner centres the dialog on it. ShowDialog
            // blocks until OK or Cancel closes it.
            new CounterCustomizationDialog(labelSettings, drawingSettings, labelPart)
            {
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                Owner = MainWindow.GetInstance()
            }.ShowDialog();
        }

        void BtnCancel_Click(object sender, RoutedEventArgs e) => Close();

        void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            // Commits the edited customization to the part held by the view model. BtnCancel_Click
            // closes without this step.
            _vm.Part.Customization = _vm.Customization;
            Close();
        }
    }
}
