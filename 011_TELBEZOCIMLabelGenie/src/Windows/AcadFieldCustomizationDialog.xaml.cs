/*
 * Modal dialog for editing the formatting of one AcadFieldPart through an AcadCustomizationWrapper
 * bound as DataContext. It is opened only through GetFormattingOptions, owned by the main window
 * and centred on it. OK just closes. Copy to all passes the wrapper's customization to the part's
 * CopyFromTemplate, then closes.
 */
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;
using TELBEZO.CIM.LabelGenie.ViewModels;
using System.Windows;

namespace TELBEZO.CIM.LabelGenie.Windows
{
    internal partial class AcadFieldCustomizationDialog : Window
    {
        AcadFieldPart _part;
        AcadCustomizationWrapper _viewModel;

        /// <summary>
        /// Private, so callers must go through GetFormattingOptions.
        /// </summary>
        private AcadFieldCustomizationDialog(AcadFieldPart part)
        {
            InitializeComponent();
            _part = part;
            _viewModel = new AcadCustomizationWrapper(part);
            DataContext = _viewModel;
            Owner = MainWindow.AppMainWindow;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }
        public static void GetFormattingOptions(AcadFieldPart part)
        {
            AcadFieldCustomizationDialog dialog = new AcadFieldCustomizationDialog(part);
            // Blocks until the dialog closes; no result is returned, so callers see changes only
            // through the part itself.
            dialog.ShowDialog();
        }
        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        private void CopyToAll_Click(object sender, RoutedEventArgs e)
        {
            _part.Customization.CopyFromTemplate(_viewModel.AcadFieldCustomization);
            Close();
        }
    }
}
