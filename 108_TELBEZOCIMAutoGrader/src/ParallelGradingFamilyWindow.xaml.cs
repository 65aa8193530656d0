/*
 * An editing dialog for a parallel grading family whose controls bind to the EditParallelViewModel
 * passed in by the caller. Choosing a parent line option clears the family's parent feature lines
 * and hands the reselection to the view model, either from the drawing or through a layer filter.
 * Chart range changes that would narrow the axis are cancelled, and the child feature line column
 * is kept at least 200 wide. IAutoCADAddinWindow lets callers show the window modal or modeless
 * and set its state.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using LiveCharts;
using LiveCharts.Configurations;
using LiveCharts.Wpf;
using LiveCharts.Events;
using LiveCharts.Definitions.Series;

using Autodesk.AutoCAD.EditorInput;
using A = Autodesk.AutoCAD;

namespace TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// Interaction logic for ParallelGradingFamilyWindow.xaml
    /// </summary>
    public partial class ParallelGradingFamilyWindow : Window, IAutoCADAddinWindow
    {
        #region Class Definition
        EditParallelViewModel viewModel;
        #endregion

        #region Constructor
        internal ParallelGradingFamilyWindow(EditParallelViewModel viewModel)
        {
            DataContext = null;
            InitializeComponent();
            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;


            this.viewModel = viewModel;
            // The view model becomes the DataContext only after InitializeComponent, so the
            // bindings created from the XAML resolve against it.
            this.DataContext = viewModel;

            this.Loaded += ParallelGradingFamilyWindow_Loaded;
        }

        /// <summary>
        /// Write-only: any value assigned here is accepted and discarded.
        /// </summary>
        public bool Ready
        {
            set
            {
            }
        }

        private void ParallelGradingFamilyWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Subscribing here rather than in the constructor keeps selection changes raised while
            // the XAML and bindings initialise from triggering a parent line reselection.
            cmbFilterOptions.SelectionChanged += CmbFilterOptions_SelectionChanged;
        }


        #endregion

        #region Event Handlers

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.DialogResult = false;
                this.Close();
            }
            catch (System.Exception ex)
            {
                TELBEZO.CIM.AutoGrader.Common.ShowException(ex,
                    "Error occurred while Operation was closing window.", null);
            }
        }

       

        private void RunButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.DialogResult = true;
                this.Close();
            }
            catch (System.Exception ex)
            {
                TELBEZO.CIM.AutoGrader.Common.ShowException(ex,
                    "Error occurred while Operation was closing window.", null);
            }
        }


        private void CmbFilterOptions_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // The cast throws if nothing is selected or the item is not a ValueDescription,
                // and the catch reports it. Options are matched on their localised description
                // text, and any other option leaves the parent lines untouched.
                ValueDescription vd = (ValueDescription)((ComboBox)sender).SelectedItem;
                if (vd.Description == TELBEZO.CIM.AutoGrader.Resources.Strings.ParallelParentLineSetNone)
                {
                    // Cleared first, so the family has no parent lines when the reselection
                    // starts.
                    viewModel.GradingFamily.ParentFeatureLines.Clear();
                    viewModel.SelectParentFeatureLinesFromDrawing();
                }

                else if (vd.Description == TELBEZO.CIM.AutoGrader.Resources.Strings.ParallelParentLineSetLayer)
                {
                    viewModel.GradingFamily.ParentFeatureLines.Clear();
                    viewModel.OpenParentLineFilter();
                }
            }
            catch (Exception ex)
            {
                TELBEZO.CIM.AutoGrader.Common.ShowException(ex,
                    "Error occurred while Operation was closing window.", null);
            }
        }

        private void RunButton_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void Axis_PreviewRangeChanged(PreviewRangeChangedEventArgs args)
        {
            // Force the changes, otherwise validate plot will not change the chart.
            // Essentially disables zooming and limits the chart to the min max x values.
            if (args.PreviewMinValue > viewModel.GradingFamily.MinYVal)
                args.Cancel = true;
            // Example: with MinYVal 0 and MaxYVal 100, a preview of 10..100 or 0..90 is cancelled,
            // while 0..120 passes, so the axis can only keep or widen the full range.
            if (args.PreviewMaxValue < viewModel.GradingFamily.MaxYVal)
                args.Cancel = true;
        }

        private void TextBox_Loaded(object sender, RoutedEventArgs e)
        {
            TextBox tb = sender as TextBox;
            Keyboard.Focus(tb);
            // The caret moves to the end before everything is selected, so typing right after load
            // replaces the whole value.
            tb.CaretIndex = tb.Text.Length;
            tb.SelectAll();
        }

        private void ParallelStationingDataGrid_SizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            try
            {
                // Size changes that arrive before the window has loaded are ignored. Example: an
                // ActualWidth of 260 pins the column at 260, while 150 raises it to 200.
                if (this.IsLoaded)
                {
                    if (this.childFeatureLineColumn.ActualWidth > 200)
                        this.childFeatureLineColumn.Width = this.childFeatureLineColumn.ActualWidth;
                    else
                        this.childFeatureLineColumn.Width = 200;
                }
            }
            catch (System.Exception ex)
            {
                TELBEZO.CIM.AutoGrader.Common.ShowException(ex,
                            "Error occurred while Operation was Preview Parent line.", null);
            }
        }
        #endregion

        void IAutoCADAddinWindow.Show()
        {
            // Inside an explicit interface member, this.Show() binds to Window.Show and not back
            // to this method, so there is no recursion; the same holds for ShowDialog and
            // WindowState below.
            this.Show();
        }

        bool? IAutoCADAddinWindow.ShowDialog()
        {
            return this.ShowDialog();
        }

        WindowState IAutoCADAddinWindow.WindowState
        {
            get { return this.WindowState; }
            set { this.WindowState = value; }
        }
    }
}
