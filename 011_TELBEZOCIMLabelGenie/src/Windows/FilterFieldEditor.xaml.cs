/*
 * A modal dialog for editing a filter pattern as a list of parts. The static Edit builds the
 * window, shows it modally and returns Result. Result starts as the incoming pattern, so Cancel or
 * closing the window hands back the input unchanged. Only OK replaces it, by joining the parts'
 * patterns. The grid's row-edit handler keeps blank parts from being committed.
 */
using System.Linq;
using System.Windows;
using TELBEZO.CIM.LabelGenie.ViewModels;
using System.Windows.Controls;
using System.Windows.Data;

namespace TELBEZO.CIM.LabelGenie.Windows
{
    /// <summary>
    /// Interaction logic for FilterFieldEditor.xaml
    /// </summary>
    internal partial class FilterFieldEditor : Window
    {
        private readonly FilterEditorVM viewModel;
        private FilterEditorVM ViewModel { get { return viewModel; } }
        
        private string result;
        private string Result { get { return result; } set { result = value; } }

        private FilterFieldEditor(string pattern)
        {
            InitializeComponent();
            // Follows the first owned window at each level down to the innermost one, so the
            // editor opens centred over an already open dialog rather than behind it.
            Window owner = MainWindow.GetInstance();
            while (owner.OwnedWindows.Count > 0)
                owner = owner.OwnedWindows[0];
            Owner = owner;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            var vm = new FilterEditorVM(pattern);
            DataContext = vm;
            viewModel = vm;

            // Seeds the return value so every exit except OK yields the original pattern.
            Result = pattern;
        }

        public static string Edit(string pattern)
        {
            var f = new FilterFieldEditor(pattern);
            f.ShowDialog();
            return f.Result;
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            // For example, parts "A" and "B" give "A~%B", and an empty parts list gives an empty
            // string.
            Result = string.Join("~%", ViewModel.Parts.Select(p => p.Pattern));
            Close();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        // Commit the edit only if the pattern isn't empty
        private void PartsGrid_RowEditEnding(object sender, DataGridRowEditEndingEventArgs e)
        {
            if (e.EditAction == DataGridEditAction.Commit)
            {
                var group = e.Row.BindingGroup;
                // CommitEdit pushes the edited cell values into the row item first, so Pattern
                // below holds the new text.
                if (group != null && group.CommitEdit())
                {
                    if (string.IsNullOrWhiteSpace(((FilterEditorVM.PatternPartVM) e.Row.Item).Pattern))
                    {
                        // The blank row is not committed, and the grid's CancelEdit then abandons
                        // the row edit.
                        e.Cancel = true;
                        ((DataGrid) sender).CancelEdit();
                    }
                }
            }
        }
    }
}
