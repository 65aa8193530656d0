/*
 * Shows a dialog with one checkbox that edits the shared UserSettings flag for remembering window
 * size and position; Save writes the flag back and persists application settings, while Cancel
 * closes without changing anything.
 */
using System;
using System.Windows;

namespace TELBEZO.CIM.DataWizard
{
    /// <summary>
    /// Interaction logic for OptionsWindow.xaml
    /// </summary>
    public partial class OptionsWindow : Window
    {
        public OptionsWindow()
        {
            // InitializeComponent must run first so the checkbox exists; any failure reading the
            // setting is swallowed and leaves the XAML default.
            InitializeComponent();

            try
            {
                // load the user prefs 
                chkRememberWindowProperties.IsChecked = UserSettings.GetInstance().RememberLastWindowSizeAndPosition;
            }
            catch { }
        }

        private void buttonSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                //save the user prefs 
                UserSettings.GetInstance().RememberLastWindowSizeAndPosition = chkRememberWindowProperties.IsChecked.GetValueOrDefault();

                //this commits them to disk
                TELBEZO.CIM.DataWizard.Properties.Settings.Default.Save();

                //close the options window 
                this.Close();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "Error on save: ", this);
            }
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                //close the options window 
                this.Close();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "Error closing options window", this);
            }
        }
    }
}
