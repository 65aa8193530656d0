/*
 * Code-behind for the save-changes prompt. The constructor links the window and its view model in
 * both directions, and the click handler records a cancel before closing.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.ViewModels;
using TELBEZO.Wpf.Shared;

namespace TELBEZO.CIM.LabelGenie.Windows
{
    /// <summary>
    /// Interaction logic for SaveTemplateChangesWindow.xaml
    /// </summary>
    public partial class SaveTemplateChangesWindow
    {
        private readonly SaveTemplateChangesViewModel _saveTemplateChangesViewModel;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal SaveTemplateChangesWindow(SaveTemplateChangesViewModel saveTemplateChangesViewModel)
        {
            InitializeComponent();
            WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
            _saveTemplateChangesViewModel = saveTemplateChangesViewModel;
            // The view model closes the window through this reference, so it must be set before
            // any of its commands can run.
            _saveTemplateChangesViewModel.View = this;
            DataContext = _saveTemplateChangesViewModel;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Button_Click_1(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // The choice is stored before the window closes, so the caller reads Cancel, and a
                // false DialogResult makes ShowDialog report the prompt as declined.
                _saveTemplateChangesViewModel.SelectedSaveTemplateChanges = SaveTemplateChanges.Cancel;
                DialogResult = false;
                Close();
            }
            catch (Exception exception)
            {
                ((AddIn)Commands.AddIn).ExceptionHandler.Show(exception, MethodBase.GetCurrentMethod()?.DeclaringType?.FullName);
            }
        }
    }
}
