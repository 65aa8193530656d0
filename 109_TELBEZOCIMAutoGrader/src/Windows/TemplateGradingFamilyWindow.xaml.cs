/*
 * Dialog for editing a grading family's template, bound to the supplied view model. On load it
 * flags whether the family has several parent feature lines, the buttons close the window with a
 * true or false dialog result, and the chart axis handler keeps zoom and pan from hiding the
 * family's Y range.
 */
using LiveCharts;
using LiveCharts.Configurations;
using LiveCharts.Defaults;
using LiveCharts.Events;
using LiveCharts.Wpf;
using System;
using TELBEZO.Wpf.Shared;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace TELBEZO.CIM.AutoGrader.Windows
{
    /// <summary>
    /// Interaction logic for TemplateGradingFamilyWindow.xaml
    /// </summary>
    public partial class TemplateGradingFamilyWindow : Window
    {
        // Fields
        private readonly EditTemplateViewModel _viewModel;

        // Constructor
        internal TemplateGradingFamilyWindow(EditTemplateViewModel viewModel)
        {
            this.DataContext = null;
            
            InitializeComponent();
            
            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            
            // Assigned after InitializeComponent, so the XAML bindings resolve against this view
            // model.
            _viewModel = viewModel;
            this.DataContext = _viewModel;
            this.Loaded += TemplateGradingWindow_Loaded;
        }

        /// <summary>
        /// Runs once when the window loads: a count of 2 or more sets the flag true, while 0 or 1
        /// sets it false.
        /// </summary>
        private void TemplateGradingWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Determines if the grading family has more than one parent feature line
            if (_viewModel.GradingFamily.ParentFeatureLines.Count > 1)
                _viewModel.GradingFamily.HasMultipleParentLines = true;
            else
                _viewModel.GradingFamily.HasMultipleParentLines = false;
        }

        // Cancel
        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // In WPF, setting DialogResult on a window opened with ShowDialog ends the dialog,
                // and that call returns false to the caller.
                this.DialogResult = false;
                this.Close();
            }
            catch (Exception ex)
            {
                // Errors are shown through the shared handler instead of propagating out of the
                // click event.
                Commands.AddInCommon.ExceptionHandler.Show(ex);
            }
            
        }

        // Save & Close
        private void BtnSaveAndClose_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The caller sees true from ShowDialog and treats it as save.
                this.DialogResult = true;
                this.Close();
            }
            catch (Exception ex)
            {
                Commands.AddInCommon.ExceptionHandler.Show(ex);
            }
        }

        // Chart range event
        private void Axis_PreviewRangeChanged(PreviewRangeChangedEventArgs e)
        {
            // Cancels any range that would cut off the data. With MinYVal 10 and MaxYVal 50, a
            // preview of 12 to 60 is rejected because 12 > 10, and 5 to 45 is rejected because 45
            // < 50.
            if (e.PreviewMinValue > _viewModel.GradingFamily.MinYVal)
            {
                e.Cancel = true;
                return;
            }
            if (e.PreviewMaxValue < _viewModel.GradingFamily.MaxYVal)
            {
                e.Cancel = true;
                return;
            }
        }

        private void ParallelDataGrid_OnSelectionChanged(object sender, MouseButtonEventArgs e)
        {
           
        }



        # region Validation
        /// <summary>
        /// Requires the sender to be a TextBox, since its Text and caret are used directly.
        /// </summary>
        private void PropertyGrid_Loaded(object sender, RoutedEventArgs e)
        {
            // Focus the loaded text box and select its whole text
            var textBox = sender as TextBox;
            
            Keyboard.Focus(textBox);
            textBox.CaretIndex = textBox.Text.Length;
            textBox.SelectAll();
            
        }

        #endregion

    }
}
