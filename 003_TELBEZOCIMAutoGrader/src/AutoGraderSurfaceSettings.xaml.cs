using TELBEZO.Wpf.Shared;
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;

namespace TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// Interaction logic for AutoGraderSurfaceSettings.xaml
    /// </summary>
    public partial class SurfaceSettingsWindow : Window
    {
        private readonly SurfaceSettingsViewModel AGSSViewModel;
        
        internal SurfaceSettingsWindow(SurfaceSettingsViewModel viewModel)
        {
            InitializeComponent();

            AGSSViewModel = viewModel;
            // Bindings in the XAML resolve against this view model, so it must be set before the
            // window is shown.
            DataContext = AGSSViewModel;

            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }

        /// <summary>
        /// Sets AGSS settings for each pipe size, and then closes the form.
        /// Covers Import Button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImportButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // If saving throws, DialogResult is never set and the window stays open, so the
                // user sees the error and can retry or cancel.
                AGSSViewModel.SaveUpdatedSettings();
                DialogResult = true;
                Close();
            }
            catch (Exception ex)
            {
                Commands.MainAddIn.ExceptionHandler.Show(ex);
            }
        }

        /// <summary>
        /// Closes modal without saving any settings.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                DialogResult = false;
                Close();
            }
            catch (Exception ex)
            {
                Commands.MainAddIn.ExceptionHandler.Show(ex);
            }
        }

        /// <summary>
        /// Sets AGSS Settings on the form as the values change.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbPipeExtended_DropDownClosed(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // SelectionChanged can fire while the window is still loading, before the settings
                // exist on the form; saving only after load keeps that first change from being
                // written.
                if (this.IsLoaded)
                {
                    AGSSViewModel.SaveTextBoxSettings();
                }
            }
            catch (Exception ex)
            {
                Commands.MainAddIn.ExceptionHandler.Show(ex);
            }
        }

        private void OnlyNumber_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                TextBox textBox = sender as TextBox;
                // Keeps digits, '+' and '.'; every other character is dropped. Example: "12.5 ft"
                // becomes "12.5", and "-3" becomes "3". More than one '.' can remain, so the text
                // is not guaranteed to parse as a number.
                string newText = Regex.Replace(textBox.Text, @"[^\d+\.\d]", "");
                textBox.Text = newText;
            }
            catch (Exception ex)
            {
                Commands.MainAddIn.ExceptionHandler.Show(ex);
            }
        }
    }
}
