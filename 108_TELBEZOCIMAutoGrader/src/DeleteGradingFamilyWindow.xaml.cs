/*
 * A three-way choice dialog that reports its outcome through the public result string instead of
 * DialogResult. Each button handler overwrites result with "Save", "Delete" or "Cancel" and then
 * closes the window. The caller reads result after the window has closed.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// Interaction logic for DeleteGradingFamilyWindow.xaml
    /// </summary>
    public partial class DeleteGradingFamilyWindow : Window
    {
        /// <summary>
        /// If the window is closed without pressing a button, for example from the title bar,
        /// result keeps the value the caller passed in.
        /// </summary>
        public string result;
        public DeleteGradingFamilyWindow(string result)
        {
            // The initial value is stored before InitializeComponent runs.
            this.result = result;
            InitializeComponent();
            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            this.ResizeMode = ResizeMode.NoResize;
        }

        #region Events

        /// <summary>
        /// Handles the save button click event.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.result = "Save";
                this.Close();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, TELBEZO.CIM.AutoGrader.Resources.Strings.Message_CodeButton);
            }
        }

        /// <summary>
        /// Handles delete button click event.
        /// </summary>
        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.result = "Delete";
                this.Close();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, TELBEZO.CIM.AutoGrader.Resources.Strings.Message_CodeButton);
            }
        }

        /// <summary>
        /// Handles cancel button click event.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.result = "Cancel";
                this.Close();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, LanguageResource.Error_SettingWindowBtnCanel);
            }
        }

        #endregion
    }
}
