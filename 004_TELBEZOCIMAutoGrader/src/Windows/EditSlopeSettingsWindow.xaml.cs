/*
 * Code-behind for the slope settings dialog, bound to an EditSlopeSettingsViewModel. When a slope
 * box loses focus it turns decimal commas into dots and checks a plain number against the other
 * slope's sign and the ±100 limit. A failing box is marked red with a tooltip and OK is disabled;
 * otherwise the number is stored on the view model and OK is re-enabled. OK and Cancel only set
 * DialogResult and close, so the caller reads the slopes from the view model.
 */
using TELBEZO.CIM.AutoGrader.ViewModels;
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace TELBEZO.CIM.AutoGrader.Windows
{
    /// <summary>
    /// Interaction logic for EditSlopeSettingsWindow.xaml
    /// </summary>
    public partial class EditSlopeSettingsWindow : Window
    {
        private readonly EditSlopeSettingsViewModel _viewModel;

        internal EditSlopeSettingsWindow(EditSlopeSettingsViewModel viewModel)
        {
            InitializeComponent();
            _viewModel = viewModel;
            WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
            ResizeMode = ResizeMode.NoResize;
            DataContext = _viewModel;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                DialogResult = false;
                this.Close();
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "clicking cancel");
            }
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Nothing is copied here: accepted values were already written to the view model
                // as the boxes lost focus or through their bindings.
                DialogResult = true;
                this.Close();
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "clicking OK");
            }
        }

        private void txtBox_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                // One handler serves both slope boxes and tells them apart by name,
                // "txtStartSlopeValue" or "txtEndSlopeValue".
                TextBox textBox = sender as TextBox;
                // Highlight red border on invalid values
                textBox.BorderBrush = Brushes.Gray;
                // Clearing the tooltip resets the error state, because the check further down
                // treats a null tooltip as valid.
                textBox.ToolTip = null;
                double newCellValue;

                string newCellValue1 = Regex.Replace(textBox.Text, ",", ".");
                textBox.Text = newCellValue1;

                // Text that does not parse (for example "1:3" or "2.00%", as the view model shows
                // and reads it) skips every check and is left to the view model's binding.
                bool isNumber = double.TryParse(textBox.Text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out newCellValue);
                if (isNumber)
                {
                    // A negative entry clashes only with a positive stored slope on the other
                    // side; 0 on the other side is accepted, e.g. start -2 with end 0 passes.
                    if (newCellValue < 0 && newCellValue > -100)
                    {
                        if (textBox.Name.Equals("txtStartSlopeValue"))
                        {
                            if (_viewModel.SlopeFromEnd > 0)
                            {
                                textBox.BorderBrush = Brushes.Red;
                                textBox.ToolTip = "Slopes must both be positive or both be negative";
                                btnOK.IsEnabled = false;
                            }
                        }
                        else
                        {
                            if (_viewModel.SlopeFromStart > 0)
                            {
                                textBox.BorderBrush = Brushes.Red;
                                textBox.ToolTip = "Slopes must both be positive or both be negative";
                                btnOK.IsEnabled = false;
                            }
                        }
                    }
                    else if (newCellValue > 0 && newCellValue < 100)
                    {
                        // Mirror case: a positive entry clashes only with a negative stored slope
                        // on the other side.
                        if (textBox.Name.Equals("txtStartSlopeValue"))
                        {
                            if (_viewModel.SlopeFromEnd < 0)
                            {
                                textBox.BorderBrush = Brushes.Red;
                                textBox.ToolTip = "Slopes must both be positive or both be negative";
                                btnOK.IsEnabled = false;
                            }
                        }
                        else
                        {
                            if (_viewModel.SlopeFromStart < 0)
                            {
                                textBox.BorderBrush = Brushes.Red;
                                textBox.ToolTip = "Slopes must both be positive or both be negative";
                                btnOK.IsEnabled = false;
                            }
                        }
                    }
                    else if (newCellValue >= 100 || newCellValue <= -100)
                    {
                        // Magnitudes of 100 or more fail whatever the other slope is, e.g. 150 or
                        // -100; exactly 0 falls through every branch and is accepted.
                        textBox.BorderBrush = Brushes.Red;
                        textBox.ToolTip = "Slope must be less than 100 or greater than -100";
                        btnOK.IsEnabled = false;
                    }
                }
                // Only an accepted number reaches the view model here, and only here is OK
                // re-enabled, so a rejected box keeps OK disabled until a later valid entry.
                if (textBox.ToolTip == null)
                {
                    if (isNumber && textBox.Name.Equals("txtStartSlopeValue"))
                    {
                        // Each box updates only its own slope, so the other box's next sign check
                        // compares against this value.
                        _viewModel.SlopeFromStart = newCellValue;
                    }
                    else if (isNumber && textBox.Name.Equals("txtEndSlopeValue"))
                    {
                        _viewModel.SlopeFromEnd = newCellValue;
                    }
                    btnOK.IsEnabled = true;
                }
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "checking value");
            }
        }
    }
}
