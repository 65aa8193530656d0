/*
 * A dialog for the single option of remembering the last window size and position. It reads the
 * current value from UserSettings when it opens, and writes it back and saves the application
 * settings when OK is pressed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using TELBEZO.RET.AppLicensing;
using TELBEZO.Analytics;

namespace TELBEZO.CIM.LinetypeManager
{
    /// <summary> Interaction logic for OptionsWindow.xaml </summary>
    public partial class OptionsWindow : System.Windows.Window
    {
        /// <summary> Default constructor </summary>
        public OptionsWindow()
        {
            this.InitializeComponent();

            // If reading the setting fails, the error is ignored and the checkbox keeps its XAML
            // default.
            try
            {
                chkRememberWindowProperties.IsChecked = UserSettings.GetInstance().RememberLastWindowSizeAndPosition;
            }
            catch { }
        }

        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // An unset (null) checkbox state is stored as false.
                UserSettings.GetInstance().RememberLastWindowSizeAndPosition = chkRememberWindowProperties.IsChecked.GetValueOrDefault();
                // Saving happens before Close, so a failed save leaves the dialog open and reports
                // the exception instead.
                TELBEZO.CIM.LinetypeManager.Properties.Settings.Default.Save();

                this.Close();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, Common.GetString(9454), this);
            }
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, Common.GetString(9494), this);
            }
        }

    }
}
