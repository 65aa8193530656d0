/*
 * A fixed-size, screen-centred dialog edits two slope values held by an
 * EditSlopeSettingsViewModel, which is bound as its DataContext. When either slope text box loses
 * focus, its text is filtered, parsed and checked. A value must lie strictly between -100 and 100,
 * and it must not have the opposite sign to the other slope already stored in the view model. A
 * failing value gets a red border and a tooltip, is not written to the view model, and disables
 * OK. A passing value is written to the view model and enables OK. OK and Cancel close the dialog
 * with a true or false DialogResult, and any exception in these handlers goes to the host add-in's
 * exception handler under the window title.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Text.RegularExpressions;
using TELBEZO.CIM.AutoGrader.ViewModels;
using TELBEZO.Wpf.Shared;

namespace TELBEZO.CIM.AutoGrader.Windows
{
    /// <summary>
    /// Designer interaction logic for EditSlopeSettingsWindow.xaml
    /// </summary>
    public partial class EditSlopeSettingsWindow : Window
    {
        #region Fields

        /// <summary>
        /// Shared with the XAML bindings through DataContext, and read by the focus handler to
        /// compare a new value with the other slope.
        /// </summary>
        private readonly EditSlopeSettingsViewModel m_viewModel;

        #endregion Fields

        #region Constructors

        internal EditSlopeSettingsWindow(EditSlopeSettingsViewModel viewModel)
            : base()
        {
            InitializeComponent();

            this.m_viewModel = viewModel;

            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            this.ResizeMode = ResizeMode.NoResize;

            // Set after InitializeComponent, so the XAML bindings resolve against the view model
            // passed in.
            this.DataContext = this.m_viewModel;
        }

        #endregion Constructors

        #region Callbacks

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // WPF only allows DialogResult on a window opened with ShowDialog and throws
                // otherwise; the catch reports that case.
                this.DialogResult = false;
                this.Close();
            }
            catch (Exception ex)
            {
                ((AddIn)Commands.HostServices).ExceptionHandler.Show(ex, Title, null);
            }
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // OK commits nothing itself, because the slopes are already written to the view
                // model as each box loses focus.
                this.DialogResult = true;
                this.Close();
            }
            catch (Exception ex)
            {
                ((AddIn)Commands.HostServices).ExceptionHandler.Show(ex, Title, null);
            }
        }

        private void txtSlopeValue_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                TextBox txtBox = sender as TextBox;
                // Clears any earlier error mark so each check starts fresh; a null ToolTip later
                // is the sign that the value passed.
                txtBox.BorderBrush = Brushes.Gray;
                txtBox.ToolTip = null;

                // Remove non-numeric characters
                string beforeSend = txtBox.Text;
                // Every character except digits, the minus sign and the dot is stripped before
                // parsing, so "12.5%" becomes "12.5". If nothing parseable remains, TryParse fails,
                // doubleSlope stays 0, no hint is set, and 0 is stored as the slope.
                string afterSend = Regex.Replace(beforeSend, "(?:[^0-9.\\-])", String.Empty);
                txtBox.Text = afterSend;

                double doubleSlope;
                if (double.TryParse(txtBox.Text, out doubleSlope))
                {
                    // Opposite signs are rejected. For example, a start value of -5 with
                    // SlopeFromEnd at 3 gets the tooltip "Must be positive". Zero on either side
                    // has no sign and so never conflicts.
                    if (doubleSlope < 0 && doubleSlope > -100)
                    {
                        if (txtBox.Name.Equals("txtStartSlopeValue"))
                        {
                            if (this.m_viewModel.SlopeFromEnd > 0)
                            {
                                txtBox.BorderBrush = Brushes.Red;
                                txtBox.ToolTip = "Must be positive";
                                this.btnOK.IsEnabled = false;
                            }
                        }
                        else
                        {
                            if (this.m_viewModel.SlopeFromStart > 0)
                            {
                                txtBox.BorderBrush = Brushes.Red;
                                txtBox.ToolTip = "Must be positive";
                                this.btnOK.IsEnabled = false;
                            }
                        }
                    }
                    else if (doubleSlope > 0 && doubleSlope < 100)
                    {
                        if (txtBox.Name.Equals("txtStartSlopeValue"))
                        {
                            if (this.m_viewModel.SlopeFromEnd < 0)
                            {
                                txtBox.BorderBrush = Brushes.Red;
                                txtBox.ToolTip = "Must be negative";
                                this.btnOK.IsEnabled = false;
                            }
                        }
                        else
                        {
                            if (this.m_viewModel.SlopeFromStart < 0)
                            {
                                txtBox.BorderBrush = Brushes.Red;
                                txtBox.ToolTip = "Must be negative";
                                this.btnOK.IsEnabled = false;
                            }
                        }
                    }
                    else if (doubleSlope >= 100 || doubleSlope <= -100)
                    {
                        // This branch is reached for 100, -100 or anything beyond. Zero matches
                        // none of the branches above and is accepted.
                        txtBox.BorderBrush = Brushes.Red;
                        txtBox.ToolTip = "Must be between -100% to 100%";
                        this.btnOK.IsEnabled = false;
                    }
                }

                // Only a passing value is stored. A rejected one leaves the view model with its
                // previous slope while the box shows the filtered text.
                if (txtBox.ToolTip == null)
                {
                    if (txtBox.Name.Equals("txtStartSlopeValue"))
                    {
                        m_viewModel.SlopeFromStart = doubleSlope;
                    }
                    else if (txtBox.Name.Equals("txtEndSlopeValue"))
                    {
                        // Any box not named txtStartSlopeValue is sign-checked against
                        // SlopeFromStart above, but only txtEndSlopeValue is stored here.
                        m_viewModel.SlopeFromEnd = doubleSlope;
                    }
                    // OK is re-enabled from this box's result alone.
                    this.btnOK.IsEnabled = true;
                }
            }
            catch (Exception ex)
            {
                ((AddIn)Commands.HostServices).ExceptionHandler.Show(ex, Title, null);
            }
        }
        
        #endregion Callbacks
    }
}
