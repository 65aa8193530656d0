/*
 * Code-behind for a settings grid: a list box item becomes selected as soon as it gets keyboard
 * focus, and inline editing of read-only override parts is blocked, with their customization
 * editor opened instead when one exists.
 */
using System.Windows.Controls;
using System.Windows.Input;
using TELBEZO.SELTEVIA.LabelGenie.Classes.Settings.OverrideParts;
using TELBEZO.SELTEVIA.LabelGenie.ViewModels;
using TELBEZO.SELTEVIA.LabelGenie.ViewModels.UserControls;

namespace TELBEZO.SELTEVIA.LabelGenie.UserControls
{
    public partial class DataContentsControl : UserControl
    {
        public DataContentsControl()
        {
            InitializeComponent();
        }

        private DataContentsViewModel ViewModel
        {
            get { return DataContext as DataContentsViewModel; }
        }

        private void ListBoxItem_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            ((ListBoxItem)sender).IsSelected = true;
        }

        private void DataGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            OverridePartWrapper wrapper = OverridePartWrapper.Create(e.Row.Item as OverridePart);
            if (wrapper.IsReadOnly)
            {
                if (wrapper.HasCustomization)
                    wrapper.EditCustomization(ViewModel.Settings, ViewModel.Provider);
                // Cancelling keeps the grid out of edit mode, so read-only rows are never edited
                // inline, even after their customization editor has run.
                e.Cancel = true;
            }
        }
    }
}
