using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace TELBEZO.CIM.AutoGrader.Windows
{
    /// <summary>
    /// Interaction logic for AddUserStationValueWindow.xaml
    /// </summary>
    public partial class AddUserStationValueWindow : Window
    {
        /// <summary>
        /// Model to hold window info
        /// </summary>
        readonly AddStationModel Model = new AddStationModel();

        #region Public Members

        /// <summary>
        /// Constructor
        /// </summary>
        public AddUserStationValueWindow()
        {
            // InitializeComponent must run first so the named controls exist before the event
            // handlers can touch them.
            InitializeComponent();

            // Set to center of screen
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            // The fixed size matches SizeToContent, so the layout stays the same while the user
            // types.
            ResizeMode = ResizeMode.NoResize;

            // Set data context
            DataContext = Model;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Function that responds to the Cancel button being pressed
        /// </summary>
        /// <param name="c">Sender</param>
        /// <param name="e">Event Args</param>
        private void btnCancel_Click(object c, RoutedEventArgs e)
        {
            // Catch any exceptions that occur only at this top level
            try
            {
                // Cancel out of the window, resulting in no station value
                // being returned
                this.DialogResult = false;
                // DialogResult can only be set on a window opened with ShowDialog. Otherwise it
                // throws, and the catch reports the error.
                this.Close();
            }
            catch (Exception ex)
            {
                (Commands.AddIn as TELBEZO.Wpf.Shared.AddIn).ExceptionHandler.Show(
                    ex, "Add User Station Value Window Cancel Button Error");
            }
        }

        /// <summary>
        /// Function that responds to the OK button being pressed
        /// </summary>
        /// <param name="c">Sender</param>
        /// <param name="e">Event Args</param>
        private void btnOK_Click(object c, RoutedEventArgs e)
        {
            // Catch any exceptions that occur only at this top level
            try
            {
                // Save and close the window, allowing the user
                // to continue through the process,
                // hopefully without any unforeseen errors.
                this.DialogResult = true;
                // A true DialogResult tells the caller to read Model.StationValue, which was set
                // the last time the text box lost focus with a valid value.
                this.Close();
            }
            catch (Exception ex)
            {
                (Commands.AddIn as TELBEZO.Wpf.Shared.AddIn).ExceptionHandler.Show(
                    ex, "Add User Station Value Window OK Button Error");
            }
        }

        /// <summary>
        /// Function that responds to the txtStationValue when focus
        /// is no longer on this control
        /// </summary>
        /// <param name="c">Sender</param>
        /// <param name="e">Event Args</param>
        private void txtStationValue_LostFocus(
            object c, RoutedEventArgs e)
        {
            // Catch any exceptions that occur only at this top level
            try
            {
                // Get the sending txtBox
                TextBox txtBox = c as TextBox;
                // The -1 start value is only kept if parsing fails. In that case the value is
                // rejected and never stored in the model.
                double stationValue = -1;
                // Resets the error look first, so a null ToolTip below means this pass found no
                // problem.
                txtBox.BorderBrush = Brushes.Gray;
                txtBox.ToolTip = null;

                // Input parsing for sucessful values
                string pattern = "[^0-9.]+";

                // Replace invalid characters with empty strings.
                string parsedTxtString =
                    System.Text.RegularExpressions.Regex.Replace(
                        txtBox.Text, pattern, "");
                // Every character except digits and '.' is stripped and written back to the box,
                // for example "-12a.5" becomes "12.5". A string with two dots, such as "1.2.3",
                // still fails to parse.
                txtBox.Text = parsedTxtString;

                // Empty text, or text left empty after stripping, fails TryParse and takes the
                // error branch.
                if (Double.TryParse(txtBox.Text, out stationValue))
                {
                    // Zero is accepted. Only values below zero are rejected here.
                    if (stationValue < 0)
                    {
                        txtBox.BorderBrush = Brushes.Red;
                        txtBox.ToolTip = "Station value cannot be " +
                            "less than 0";
                        // OK stays disabled until a later focus loss finds a valid value.
                        btnOK.IsEnabled = false;
                    }
                }
                else
                {
                    // This is reached when the stripped text is not a number the current culture
                    // can parse.
                    txtBox.BorderBrush = Brushes.Red;
                    txtBox.ToolTip = "Station Value must be a number value " +
                        "that is zero or greater";
                    // Disabling OK keeps the caller from getting a stale or unparsed station
                    // value.
                    btnOK.IsEnabled = false;
                }

                // Null tool tip means user has input valid value
                if (txtStationValue.ToolTip == null)
                {
                    // Set the user input value in model...
                    // this is what will happen when the user
                    // hits okay on the window, so we don't have
                    // to handle any weird syncing issues with
                    // parsing the string
                    Model.StationValue = stationValue;

                    // Make sure OK button is now enabled
                    btnOK.IsEnabled = true;
                }
            }
            catch (Exception ex)
            {
                (Commands.AddIn as TELBEZO.Wpf.Shared.AddIn).ExceptionHandler.Show(
                    ex, "Add User Station Value Window txtStationValue " +
                    "Lost Focus Error");
            }
        }

        #endregion

        /// <summary>
        /// Model to bind the view to
        /// </summary>
        public class AddStationModel
        {
            /// <summary>
            /// Numeric value of user input
            /// </summary>
            public double StationValue { get; set; }

            /// <summary>
            /// String value of user input
            /// </summary>
            public string StationValueString { get; set; }
        }
    }
}
