/*
 * Modal options dialog for two user settings: whether to remember the main window's size and
 * position, and the label settings folder. The constructor copies both settings into the controls.
 * OK writes them back, saves and closes. Cancel closes without writing, and Browse lets the user
 * pick the folder.
 */
using System;
using System.Windows;
using System.Windows.Forms;

namespace TELBEZO.CIM.LabelGenie
{
    public partial class OptionsWindow : Window
    {
        public OptionsWindow()
        {
            InitializeComponent();
            // If reading the settings fails, the controls keep their XAML defaults.
            try
            {
                chkRememberWindowProperties.IsChecked = UserSettings.LoadCurrent().RememberLastWindowSizeAndPosition;
                LabelSettingsPath.Text = UserSettings.LoadCurrent().LabelSettingsPath;
            }
            catch 
            { }
        }
        private void DialogOK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // An unchecked or indeterminate (null) checkbox is stored as false.
                UserSettings.LoadCurrent().RememberLastWindowSizeAndPosition = chkRememberWindowProperties.IsChecked.GetValueOrDefault();
                // The path text is stored as typed, without checking that the folder exists.
                UserSettings.LoadCurrent().LabelSettingsPath = LabelSettingsPath.Text;
                UserSettings.LoadCurrent().Save();
                Close();
            }
            catch (System.Exception ex)
            {
                Commands.AddIn.ExceptionHandler.Show(ex, "Setting Options");
            }
        }
        private void DialogCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch (System.Exception ex)
            {
                Commands.AddIn.ExceptionHandler.Show(ex, "Setting Options");
            }
        }
        private void BrowseFolder_Click(object sender, RoutedEventArgs e)
        {
            // The folder browser starts from the path currently in the text box.
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog
            {
                SelectedPath = LabelSettingsPath.Text,
                ShowNewFolderButton = true
            };
            // Cancelling the browser leaves the text box unchanged.
            if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                LabelSettingsPath.Text = folderBrowserDialog.SelectedPath;
            }
        }
    }
}
