/*
 * Shows the user's saved options in two check boxes and two combo boxes, and writes them back when
 * the user clicks OK. The constructor copies values from UserSettings.Default into the controls.
 * okButton_Click copies the controls back, saves, and only then closes the window. Cancel closes
 * without touching the settings. Errors from either button go to Common.RaiseException together
 * with this window.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using TELBEZO.RET.SheetAssistant.Settings;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
namespace TELBEZO.RET.SheetAssistant.Views
{
    public partial class OptionsWindow : Window
    {
        
        public OptionsWindow()
        {
            this.InitializeComponent();
            // The empty catch lets the window open even if loading fails, but the first assignment
            // that throws skips the ones after it, so those controls keep their XAML defaults.
            try
            {
                this.chkRememberWindowProperties.IsChecked = TELBEZO.RET.SheetAssistant.Settings.UserSettings.Default.RememberLastWindowSizeAndPosition;
                this.chkPinViewsOnSheets.IsChecked = TELBEZO.RET.SheetAssistant.Settings.UserSettings.Default.PinViewsOnSheets;
                this.ComboBox1.SelectedValue = TELBEZO.RET.SheetAssistant.Settings.UserSettings.Default.HorizontalAlignment;
                this.ComboBox2.SelectedValue = TELBEZO.RET.SheetAssistant.Settings.UserSettings.Default.VerticalAlignment;
            }
            catch
            {
            }
        }
        
        
        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // GetValueOrDefault stores false when a check box is in the indeterminate (null)
                // state.
                TELBEZO.RET.SheetAssistant.Settings.UserSettings.Default.RememberLastWindowSizeAndPosition = this.chkRememberWindowProperties.IsChecked.GetValueOrDefault();
                TELBEZO.RET.SheetAssistant.Settings.UserSettings.Default.PinViewsOnSheets = this.chkPinViewsOnSheets.IsChecked.GetValueOrDefault();
                // If a combo box has no selection, SelectedValue is null and ToString throws. The
                // catch then reports the error, nothing is saved, and the window stays open,
                // although the two check box values are already set in memory.
                TELBEZO.RET.SheetAssistant.Settings.UserSettings.Default.HorizontalAlignment = this.ComboBox1.SelectedValue.ToString();
                TELBEZO.RET.SheetAssistant.Settings.UserSettings.Default.VerticalAlignment = this.ComboBox2.SelectedValue.ToString();
                // Saving before Close means a failed save keeps the window open so the user can
                // retry.
                TELBEZO.RET.SheetAssistant.Settings.UserSettings.Default.Save();
                this.Close();
            }
            catch (Exception ex)
            {
                Common.RaiseException(ex, "OK click", this);
            }
        }
        
        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                Common.RaiseException(ex, "Cancel click.", this);
            }
        }
    }
}
