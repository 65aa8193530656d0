/*
 * A window for editing a perpendicular grading family, with its bindings resolved against the
 * EditPerpendicularViewModel passed to the constructor. On Loaded it sets HasMultipleParentLines
 * from the number of parent feature lines. It also hooks the create-and-grade-new radio button so
 * the view model is told whenever that option is chosen or dropped. Grade-existing radio buttons
 * take over their own mouse clicks so that, once the family has been run, choosing one needs user
 * confirmation and resets HasBeenRun. The chart refuses zoom or pan ranges that would hide part of
 * the data. Callers holding only the add-in window interface drive the window through forwarding
 * members.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TELBEZO.Wpf.Shared;

namespace TELBEZO.CIM.AutoGrader.Windows
{
    public partial class PerpendicularGradingFamilyWindow : Window, IAutoCADAddinWindow
    {
        #region Member Data

        private readonly EditPerpendicularViewModel _viewModel;

        #endregion Member Data

        #region Auto-Implemented Properties

        public bool Ready { set { } }

        #endregion Auto-Implemented Properties

        #region Constructors

        internal PerpendicularGradingFamilyWindow(EditPerpendicularViewModel viewModel)
        {
            // DataContext is cleared before InitializeComponent, so the bindings it creates have
            // no source until the view model is assigned below.
            DataContext = null;

            InitializeComponent();

            WindowStartupLocation = WindowStartupLocation.CenterScreen;

            _viewModel = viewModel;
            DataContext = _viewModel;
            // Work that touches named controls and the view model's family is deferred until the
            // window has loaded.
            Loaded += PerpendicularGradingFamilyWindow_Loaded;
        }

        #endregion Constructors

        #region Methods

        private void PerpendicularGradingFamilyWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // With one parent feature line the flag becomes false, and with two or more it becomes
            // true. Zero lines also gives false.
            if (_viewModel.GradingFamily.ParentFeatureLines.Count > 1)
            {
                _viewModel.GradingFamily.HasMultipleParentLines = true;
            }
            else
            {
                _viewModel.GradingFamily.HasMultipleParentLines = false;
            }

            // Handling both Checked and Unchecked tells the view model when this option is chosen
            // and also when another radio button takes over.
            rdCreateAndGradeNew.Checked += new RoutedEventHandler(LineCreationMethodSelectionHandler);
            rdCreateAndGradeNew.Unchecked += new RoutedEventHandler(LineCreationMethodSelectionHandler);
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                DialogResult = false;
                Close();
            }
            catch (Exception ex)
            {
                ((AddIn)Commands.GetAddIn()).ExceptionHandler.Show(ex, ResourceStrings.Get(0x3D96), null);
            }
        }

        private void BtnSaveAndClose_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                DialogResult = true;
                Close();
            }
            catch (Exception ex)
            {
                ((AddIn)Commands.GetAddIn()).ExceptionHandler.Show(ex, ResourceStrings.Get(0x4982), null);
            }
        }

        private void LineCreationMethodSelectionHandler(object sender, RoutedEventArgs e)
        {
            try
            {
                // An exception from the view model is reported with its own resource message
                // rather than escaping into WPF.
                _viewModel.LineCreationMethodChanged();
            }
            catch (Exception ex)
            {
                ((AddIn)Commands.GetAddIn()).ExceptionHandler.Show(ex, ResourceStrings.Get(0x6B5A), null);
            }
        }

        private void GradeExistingSelectionHandler(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Marking the mouse event handled stops the default click handling, so the checks
                // below alone decide whether the radio button becomes checked.
                e.Handled = true;

                RadioButton rdButton = sender as RadioButton;
                // When the family has already been run, only OK checks the button and clears
                // HasBeenRun. Cancel leaves both the selection and HasBeenRun unchanged.
                if (_viewModel.GradingFamily.HasBeenRun == true)
                {
                    if (System.Windows.Forms.MessageBox.Show(ResourceStrings.Get(0x6BA4), ResourceStrings.Get(0x6CEA), System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
                    {
                        _viewModel.GradingFamily.HasBeenRun = false;
                        rdButton.IsChecked = true;
                    }
                }
                else
                {
                    rdButton.IsChecked = true;
                }
            }
            catch (Exception ex)
            {
                ((AddIn)Commands.GetAddIn()).ExceptionHandler.Show(ex, ResourceStrings.Get(0x6B5A), null);
            }
        }

        private void PerpendicularChart_PreviewRangeChanged(LiveCharts.Events.PreviewRangeChangedEventArgs e)
        {
            // Either check alone cancels the preview. For example, with MinYVal 0 and MaxYVal 50,
            // a range of 10 to 60 is cancelled because 10 > 0. A range of -5 to 40 is cancelled
            // because 40 < 50. A range of -5 to 60 is allowed.
            if (e.PreviewMinValue > _viewModel.GradingFamily.MinYVal)
            {
                e.Cancel = true;
            }

            if (e.PreviewMaxValue < _viewModel.GradingFamily.MaxYVal)
            {
                e.Cancel = true;
            }
        }

        private void GridTextBox_Loaded(object sender, RoutedEventArgs e)
        {
            // This puts the cursor at the end of the existing value.
            // This allows a user to activate the cell, and then click
            // at the end of the existing value to start typing without
            // having to hit the Backspace or Home button first.
            TextBox txtBox = sender as TextBox;
            Keyboard.Focus(txtBox);
            txtBox.CaretIndex = txtBox.Text.Length;
            txtBox.SelectAll();
        }

        private void PerpendicularDataGrid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                bool loadedCheck = this.IsLoaded;
            }
            catch (System.Exception ex)
            {
                ((AddIn)Commands.GetAddIn()).ExceptionHandler.Show(ex, ResourceStrings.Get(0x49AA), null);
            }
        }

        #region IAutoCADAddinWindow Members

        /// <summary>
        /// These explicit interface members forward to the Window's own Show, ShowDialog and
        /// WindowState.
        /// </summary>
        void IAutoCADAddinWindow.Show()
        {
            this.Show();
        }

        bool? IAutoCADAddinWindow.ShowDialog()
        {
            return this.ShowDialog();
        }

        WindowState IAutoCADAddinWindow.WindowState
        {
            get
            {
                return this.WindowState;
            }
            set
            {
                this.WindowState = value;
            }
        }

        #endregion IAutoCADAddinWindow Members

        #endregion Methods
    }
}
