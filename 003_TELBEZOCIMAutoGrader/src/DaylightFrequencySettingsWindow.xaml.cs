/*
 * Shows a fixed-size, centred dialog bound to a DaylightFrequencyViewModel and hides optional rows
 * of its layout according to the two constructor flags. The caller reads DialogResult after
 * ShowDialog returns. OK sets it to true and Cancel sets it to false, and a failure in either
 * button is passed to the add-in's exception handler with a message specific to that button.
 */
using TELBEZO.C3D.Shared.UserControls;
using System;
using System.Windows;

namespace TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// Interaction logic for DaylightFrequencySettingsWindow.xaml
    /// </summary>
    public partial class DaylightFrequencySettingsWindow : Window
    {
        #region readonly Fields
        private readonly DaylightFrequencyViewModel _viewModel;
        #endregion

        #region Properties
        /// <summary>
        /// Only the constructor's layout code reads these flags, so changing one after construction
        /// does not show or hide any rows again.
        /// </summary>
        public bool EnableBendSettings { get; set; }
        public bool EnableLineAndCurveSettings { get; set; }
        #endregion

        #region Constructor
        internal DaylightFrequencySettingsWindow(DaylightFrequencyViewModel viewModel,
                                                 bool enableLineAndCurveSettings = false,
                                                 bool enableBendSettings = false)
        {
            InitializeComponent();

            _viewModel = viewModel ?? throw new NullReferenceException(nameof(_viewModel));

            DataContext = _viewModel;

            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            ResizeMode = ResizeMode.NoResize;

            EnableLineAndCurveSettings = enableLineAndCurveSettings;
            EnableBendSettings = enableBendSettings;

            // A hidden row is collapsed by setting its grid row height to zero, and the window is
            // shrunk to match.
            if (!EnableBendSettings)
            {
                this.Height = 340;
                gridRowBend.Height = 0;
            }

            // This check runs after the bend check, so when both flags are false its height of 168
            // replaces the 340 set above.
            if (!EnableLineAndCurveSettings)
            {
                this.Height = 188 - 20; // hardcoding is ugly, but we need to minus the statusbar below
                gridRowLine.Height = 0;
                gridRowCurve.Height = 0;
            }
        }
        #endregion       

        #region Event Handlers
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Setting DialogResult works only when the window was opened with ShowDialog.
                // Otherwise WPF throws InvalidOperationException, which the catch hands to the
                // add-in's handler.
                DialogResult = false;
                this.Close();
            }
            catch (Exception ex)
            {
                var addIn = AddInModule.CurrentInstance;
                addIn.ExceptionHandler.Show(ex, Messages.DaylightFreqSettWindowBtnCancel);
            }
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                DialogResult = true;
                this.Close();
            }
            catch (Exception ex)
            {
                var addIn = AddInModule.CurrentInstance;
                addIn.ExceptionHandler.Show(ex, Messages.DaylightFreqSettWindowBtnOk);
            }

        }

        #endregion
    }
}
