using System;
using System.Windows;
using System.Windows.Controls;

namespace TELBEZO.CIM.AutoGrader.Windows
{
    /// <summary>
    /// Interaction logic for CreateSurfaceWindow.xaml
    /// </summary>
    public partial class CreateSurfaceWindow : Window
    {
        //create viewModel here
        readonly ViewModels.CreateSurfaceViewModel Model =
            new ViewModels.CreateSurfaceViewModel();

        /// <summary>
        /// DataContext is set to the view model so the combo boxes for style, render material and
        /// type can bind to it.
        /// </summary>
        public CreateSurfaceWindow()
        {
            // InitializeComponent builds the XAML controls first, before any options are applied.
            InitializeComponent();

            //set DataContext
            DataContext = Model;

            // Set options
            ResizeMode = ResizeMode.NoResize;
            // Together with NoResize this keeps the dialog centered and at the size set by
            // SizeToContent.
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }

        #region Event Handlers

        /// <summary>
        /// Function that responds to OK button being pressed
        /// </summary>
        /// <param name="c">Sender</param>
        /// <param name="e">Event Args</param>
        private void btnOk_Click(object c, RoutedEventArgs e)
        {
            // Catch any exceptions that occur only at this top level
            try
            {
                // Save and close the window, allowing the user
                // to continue through the process,
                // hopefully without any unforeseen errors.
                this.DialogResult = true;
                // Setting DialogResult to true lets the caller go on to create the surface from
                // the view model's selections. It throws if the window was not opened with
                // ShowDialog, and the catch reports that error.
                this.Close();
            }
            catch (Exception ex)
            {
                (Commands.AddIn as TELBEZO.Wpf.Shared.AddIn).ExceptionHandler.Show(
                    ex, "Create Surface Window OK Button Error");
            }
        }


        /// <summary>
        /// Function that responds to CANCEL button being pressed
        /// </summary>
        /// <param name="c">Sender</param>
        /// <param name="e">Event Args</param>
        private void btnCancel_Click(object c, RoutedEventArgs e)
        {
            // Catch any exceptions that occur only at this top level
            try
            {
                // Cancel out of the window, resulting in no surface
                // being generated
                this.DialogResult = false;
                // Setting DialogResult to false tells the caller that no surface should be
                // created.
                this.Close();
            }
            catch (Exception ex)
            {
                (Commands.AddIn as TELBEZO.Wpf.Shared.AddIn).ExceptionHandler.Show(
                    ex, "Create Surface Window Cancel Button Error");
            }
        }

        #endregion
    }
}
