/*
 * Code-behind for a grid of override parts. When a row is about to be edited, a read-only part
 * blocks the edit and, if it has a customization, opens that instead, using the settings held by
 * the bound DataContentsViewModel. It also keeps list selection in step with keyboard focus.
 */
#region Imports

using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;
using TELBEZO.CIM.LabelGenie.ViewModels;
using TELBEZO.CIM.LabelGenie.ViewModels.UserControls;
using System.Windows.Controls;
using System.Windows.Input;

#endregion

namespace TELBEZO.CIM.LabelGenie.UserControls
{
    #region Definition

    /// <summary>
    /// Interaction logic for DataContentControl.xaml
    /// </summary>
    public partial class DataContentsControl : UserControl
    {
        #region Constructor

        public DataContentsControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Uses an as-cast, so the result is null when the DataContext is any other type.
        /// </summary>
        private DataContentsViewModel GetViewModel()
        {
            return this.DataContext as DataContentsViewModel;
        }

        #endregion

        #region Event Definitions

        private void DGContents_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            var vm = OverridePartWrapper.Create(e.Row.Item as OverridePart);
            if (vm.IsReadOnly)
            {
                if (vm.HasCustomization)
                {
                    vm.OpenCustomization(GetViewModel()._LabelSettings, GetViewModel()._DrawingSettings);
                }

                // The edit is cancelled after the customization call, so read-only rows never
                // enter grid edit mode, whether or not a customization was opened.
                e.Cancel = true;
            }
        }

        private void DGInclude_GotFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            ((ListBoxItem)sender).IsSelected = true;
        }

        #endregion
    }

    #endregion
}
