/*
 * Code-behind for the dialog that edits a template grading family through an
 * EditTemplateViewModel. Once the window has loaded, choosing a parent-line option in the filter
 * combo clears the family's current parent feature lines and starts either selection from the
 * drawing or the parent line filter. It also stops the perpendicular chart from being panned or
 * zoomed to a range that hides any of the family's Y values, selects all text in focused
 * station-range boxes, and closes with a true or false DialogResult.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using TELBEZO.Util.WPF;
using System.Windows.Input;
using LiveCharts.Events;

namespace TELBEZO.CIM.AutoGrader.Windows
{
    /// <summary>
    /// Interaction logic for TemplateGradingFamilyWindow.xaml
    /// </summary>
    public partial class TemplateGradingFamilyWindow : Window
    {
        #region window data members

        private EditTemplateViewModel _viewModel;

        #endregion

        #region constructor

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="viewModel"></param>
        internal TemplateGradingFamilyWindow(EditTemplateViewModel viewModel)
        {
            DataContext = null;
            InitializeComponent();
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            _viewModel = viewModel;
            DataContext = _viewModel;
            Loaded += DoLoad;
        }

        #endregion

        private void DoLoad(object sender, RoutedEventArgs e)
        {
            // Subscribing only after load means selection changes made before then, such as an
            // initial bound value, do not clear the parent lines.
            cmbFilterOptions.SelectionChanged += CmbFilterOptionsSelectionChanged;
        }

        #region primary event subscribers

        private void BtnCancelClick(object sender, RoutedEventArgs e)
        {
            try
            {
                DialogResult = false;
                Close();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "BtnCancelClick", null);
            }
        }

        private void BtnSaveAndCloseClick(object sender, RoutedEventArgs e)
        {
            try
            {
                DialogResult = true;
                Close();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "BtnSaveAndCloseClick", null);
            }
        }

        private void CmbFilterOptionsSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // A null selection makes comboItem null and reading Description throws, which the
                // catch reports; descriptions matching neither text below do nothing.
                ValueDescription comboItem = (ValueDescription)((ComboBox)sender).SelectedItem;

                if (comboItem.Description == "Select parent lines from the drawing")
                {
                    // Existing parent lines are cleared before either selection runs, so the new
                    // choice replaces them rather than adding to them.
                    _viewModel.GradingFamily.ParentFeatureLines.Clear();
                    _viewModel.SelectParentFeatureLinesFromDrawing();
                }
                else if (comboItem.Description == "Select parent lines with a filter")
                {
                    _viewModel.GradingFamily.ParentFeatureLines.Clear();
                    _viewModel.OpenParentLineFilter();
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "CmbFilterOptionsSelectionChanged", null);
            }
        }

        private void btnRunItemDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void perpendicularChart_PreviewRangeChanged(LiveCharts.Events.PreviewRangeChangedEventArgs e)
        {
            // A pan or zoom is cancelled if its new range would cut off data: with MinYVal 10 and
            // MaxYVal 50, a preview of 12 to 60 is cancelled because 12 > 10, while 5 to 55 goes
            // through.
            if(e.PreviewMinValue > _viewModel.GradingFamily.MinYVal)
            {
                e.Cancel = true;
            }
            if (e.PreviewMaxValue < _viewModel.GradingFamily.MaxYVal)
            {
                e.Cancel = true;
            }
        }

        private void btnRunItemUp(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// needed for the station range textboxes - focuses the textbox
        /// and selects all of its text
        /// </summary>
        private void Textbox_GotFocus(object sender, RoutedEventArgs e)
        {
            var _sender = sender as TextBox;
            Keyboard.Focus(_sender);
            // Moving the caret to the end and then selecting all leaves the whole text
            // highlighted, so typing replaces the old value.
            _sender.CaretIndex = _sender.Text.Length;
            _sender.SelectAll();
        }

        #endregion
    }
}
