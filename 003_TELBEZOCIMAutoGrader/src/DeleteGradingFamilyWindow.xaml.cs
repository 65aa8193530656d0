/*
 * Asks what to do with a grading family and reports the choice through the public result string
 * rather than DialogResult, so the caller reads result once the window closes. Each button writes
 * "cancel", "delete" or "save" and then closes the window.
 */
using System;
using System.Windows;

namespace TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// Interaction logic for DeleteGradingFamilyWindow.xaml
    /// </summary>
    public partial class DeleteGradingFamilyWindow : Window
    {
        /// <summary>
        /// Holds the constructor's value until a button overwrites it, so closing by the title bar
        /// leaves that initial value in place.
        /// </summary>
        public string result;
        public DeleteGradingFamilyWindow(string result)
        {
            this.result = result;
            InitializeComponent();
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            ResizeMode = ResizeMode.NoResize;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                result = "cancel";

                this.Close();
            }
            catch (Exception ex)
            {
                var addIn = AddInModule.CurrentInstance;
                addIn.ExceptionHandler.Show(ex, Messages.DefaultGradWindowBtnCancel);
            }
        }

        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The result is written before Close, so it is already set when the caller resumes
                // after the window closes.
                result = "delete";

                this.Close();
            }
            catch (Exception ex)
            {
                var addIn = AddInModule.CurrentInstance;
                addIn.ExceptionHandler.Show(ex, Messages.DefaultGradWindowBtnDelete);
            }
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                result = "save";

                this.Close();
            }
            catch (Exception ex)
            {
                var addIn = AddInModule.CurrentInstance;
                addIn.ExceptionHandler.Show(ex, Messages.DefaultGradWindowBtnSave);
            }
        }
    }
}
