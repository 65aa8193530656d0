/*
 * A modal dialog that binds a daylight-frequency view model as its data context and reports Save
 * or Cancel through DialogResult. The constructor applies the bend flag once, shrinking the window
 * and collapsing the bend row when it is off. The grid's Loaded handler later reads the same flag
 * to enable or disable the bend checkbox and angle box.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using TELBEZO.CIM.AutoGrader.Services.Daylighting;

namespace TELBEZO.CIM.AutoGrader
{
    public partial class DaylightFrequencySettingsWindow : Window
    {
        // View model.
        private DaylightFrequencyViewModel viewModel;

        // For viewing settings with bends.
        public bool EnableBendSettings { get; set; } = false;

        /// <summary>
        /// Initialize window.
        /// </summary>
        internal DaylightFrequencySettingsWindow(DaylightFrequencyViewModel viewModel, bool enableBendSettings = false)
        {
            InitializeComponent();
            this.viewModel = viewModel;
            this.DataContext = this.viewModel;
            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            this.ResizeMode = ResizeMode.NoResize;
            this.EnableBendSettings = enableBendSettings;
            // When bends are off, the fixed 258 height and the zero bend row hide the bend
            // controls, and NoResize keeps the user from enlarging the window.
            if (!EnableBendSettings)
            {
                this.Height = 258;
                gridRowBend.Height = 0;
            }
        }

        /// <summary>
        /// Enable/disable bend settings depending on whether bend settings are enabled.
        /// </summary>
        private void MainGrid_Loaded(object sender, RoutedEventArgs e)
        {
            // The flag is read again at load time, so setting EnableBendSettings after
            // construction changes which controls are enabled but not the row height or window
            // height.
            if (EnableBendSettings)
            {
                this.chkBends.IsEnabled = true;
                this.txtBendAngle.IsEnabled = true;
            }
            else
            {
                this.chkBends.IsEnabled = false;
                this.txtBendAngle.IsEnabled = false;
            }
        }

        #region Events

        /// <summary>
        /// Handles cancel button click event.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // In WPF, setting DialogResult is only allowed on a window opened with ShowDialog
                // and otherwise throws InvalidOperationException, which the catch below reports.
                this.DialogResult = false;
                this.Close();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, LanguageResource.Error_SettingWindowBtnCanel);
            }
        }

        /// <summary>
        /// Handles save button click event.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.DialogResult = true;
                this.Close();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, LanguageResource.Error_SettingWindowBtnSave);
            }
        }

        #endregion
    }
}
