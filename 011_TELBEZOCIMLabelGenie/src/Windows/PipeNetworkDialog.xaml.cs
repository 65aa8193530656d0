/*
 * A modal editor for pipe network mappings that works on deep clones, so the caller's objects stay
 * unchanged while the user edits. EditMappings reports acceptance through its return value, which
 * is true only when OK set DialogResult to true.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.ViewModels;

namespace TELBEZO.CIM.LabelGenie.Windows
{
    /// <summary>
    /// Interaction logic for PipeNetworkDialog.xaml
    /// </summary>
    internal partial class PipeNetworkDialog : Window
    {
        private List<PipeNetworkMapping> originalMappings;
        private List<PipeNetworkMapping> editedMappings;
        private PipeMappingVM viewModel;

        public PipeNetworkDialog(IEnumerable<PipeNetworkMapping> mappings)
        {
            InitializeComponent();
            originalMappings = mappings.ToList();
            // Each mapping is cloned, so edits bound through the view model go to these copies
            // only.
            editedMappings = mappings.Select(m => m.DeepClone()).ToList();
            viewModel = new PipeMappingVM(editedMappings);
            DataContext = viewModel;
            Owner = MainWindow.GetInstance();
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }

        public static bool EditMappings(IEnumerable<PipeNetworkMapping> mappings, out List<PipeNetworkMapping> result)
        {
            var f = new PipeNetworkDialog(mappings);
            var dialogResult = f.ShowDialog();
            // The edited list is handed out even after Cancel, so callers must check the return
            // value before using it.
            result = f.editedMappings;
            // Closing the window from the title bar leaves DialogResult null, which becomes false
            // here.
            return dialogResult.GetValueOrDefault();
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }
    }
}
