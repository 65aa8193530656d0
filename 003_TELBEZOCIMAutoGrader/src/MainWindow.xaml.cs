/*
 * Code-behind for the main window of an AutoCAD add-in. It creates and owns a MainViewModel,
 * restores and saves window geometry through UserSettings, and passes grid, chart, combo box and
 * menu events to the view model. The constructor publishes the static Instance, builds the view
 * model and runs Initialize. Loaded restores the saved geometry, caps the top grid row and only
 * then starts tracking resizes. Closing saves geometry, families and surface management settings,
 * and Closed disposes the view model. Most handlers catch exceptions and show them through the
 * add-in's exception handler so they don't reach the host.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.AutoGrader.Windows;
using TELBEZO.Wpf.Shared;
using TELBEZO.Util.UserControls.WPF;
using LiveCharts.Events;
using AcadApplication = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Screen = System.Windows.Forms.Screen;

namespace TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// MainWindow
    /// </summary>
    public partial class MainWindow : Window, IAutoCADAddinWindow
    {
        /// <summary>
        /// Left and Top fall back to this value when saved positions are turned off or would place
        /// the window off a single screen.
        /// </summary>
        private const double DefaultWindowPosition = 200d;
        /// <summary>
        /// Height kept for the area below the top grid row: a window that is 800 high lets the top
        /// row grow to at most 511.
        /// </summary>
        private const double BottomAreaHeight = 289d;

        /// <summary>
        /// Set in the constructor, so it refers to the most recently constructed window.
        /// </summary>
        internal static MainWindow Instance { get; private set; }

        private MainViewModel ViewModel => (MainViewModel)DataContext;

        public MainWindow()
        {
            Instance = this;
            // The view model comes after InitializeComponent, and Initialize comes after
            // DataContext is set, because the ViewModel property casts DataContext and would be
            // null earlier.
            InitializeComponent();
            DataContext = new MainViewModel();
            ViewModel.Initialize();
            Loaded += MainWindow_Loaded;
            Closing += MainWindow_Closing;
        }

        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Restores geometry first, so the row cap below uses the restored ActualHeight.
            LoadWindowSettings();
            topRow.MaxHeight = ActualHeight - BottomAreaHeight;
            // SizeChanged is attached only here, so the cap is never computed before the window
            // has a laid-out height.
            SizeChanged += MainWindow_SizeChanged;
        }

        private void MainWindow_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                // Wrapped separately so a failure here still lets families and surface settings be
                // saved below.
                SaveWindowSettings();
            }
            catch (Exception ex)
            {
                ((AddIn)Commands.AddIn).ExceptionHandler.Show(ex, "Error saving window settings", null);
            }

            ViewModel.SaveFamilies();
            ViewModel.SaveSurfaceManagementSettings();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            try
            {
                // Errors while disposing are swallowed, so closing always completes.
                ViewModel.Dispose();
            }
            catch
            {
            }
        }

        private void MainWindow_SizeChanged(object sender, RoutedEventArgs e)
        {
            try
            {
                topRow.MaxHeight = ActualHeight - BottomAreaHeight;
            }
            catch (Exception ex)
            {
                ((AddIn)Commands.AddIn).ExceptionHandler.Show(ex, "Error resizing window", null);
            }
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                ((AddIn)Commands.AddIn).ExceptionHandler.Show(ex, "Error closing window", null);
            }
        }

        private void mnuExit_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                ((AddIn)Commands.AddIn).ExceptionHandler.Show(ex, "Error exiting", null);
            }
        }

        private void tsmMain_Click(object sender, EventArgs e)
        {
            // Opens the button's attached context menu directly under it on a normal click,
            // instead of only on a right-click.
            var button = sender as ToolStripButton;
            if (button != null && button.ContextMenu != null)
            {
                button.ContextMenu.IsEnabled = true;
                button.ContextMenu.PlacementTarget = button;
                button.ContextMenu.Placement = PlacementMode.Bottom;
                button.ContextMenu.IsOpen = true;
            }
        }

        private void mnuOptions_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ShowOptions();
            }
            catch (Exception ex)
            {
                ((AddIn)Commands.AddIn).ExceptionHandler.Show(ex, "Error opening options", null);
            }
        }

        private void ShowOptions()
        {
            try
            {
                // Shown modally through the AutoCAD host with this window as owner. Only an
                // explicit true result reapplies default family formatting, so false or null leave
                // it unchanged.
                bool? result = AcadApplication.ShowModalWindow(new OptionsWindow { Owner = this });
                if (result == true)
                {
                    ViewModel.UpdateMatchDefaultFamilyFormatting();
                }
            }
            catch (Exception ex)
            {
                ((AddIn)Commands.AddIn).ExceptionHandler.Show(ex, "Error showing options", null);
            }
        }

        private void LoadWindowSettings()
        {
            // Any exception is swallowed, leaving whatever values were applied before it on top of
            // the XAML defaults.
            try
            {
                var settings = UserSettings.Default;

                // With remembering off, only the position is reset, and the size stays as the XAML
                // sets it.
                if (!settings.RememberLastWindowSizeAndPosition)
                {
                    Left = DefaultWindowPosition;
                    Top = DefaultWindowPosition;
                    return;
                }

                // Off-screen check made on single-monitor setups only. On a 1920-wide working
                // area, a saved Left of 2500 is off to the right, and Left -900 with Width 800
                // ends at -100, off to the left. Both reset to the default position.
                if (Screen.AllScreens.Length == 1 && Screen.PrimaryScreen != null
                    && (settings.MainWindowLeft > Screen.PrimaryScreen.WorkingArea.Width
                        || settings.MainWindowLeft + settings.MainWindowWidth < 0d))
                {
                    Left = DefaultWindowPosition;
                    Top = DefaultWindowPosition;
                    return;
                }

                // Zero for both values counts as never saved, so the XAML position is kept.
                if (settings.MainWindowLeft != 0d || settings.MainWindowTop != 0d)
                {
                    Left = settings.MainWindowLeft;
                    Top = settings.MainWindowTop;
                }

                if (settings.MainWindowWidth != 0d || settings.MainWindowHeight != 0d)
                {
                    Width = settings.MainWindowWidth;
                    Height = settings.MainWindowHeight;
                }

                if (settings.MainWindowTopGridHeight != 0d)
                {
                    // Restored as a fixed pixel height, replacing any star sizing from the XAML.
                    topRow.Height = new GridLength(settings.MainWindowTopGridHeight);
                }
            }
            catch
            {
            }
        }

        private void SaveWindowSettings()
        {
            try
            {
                var settings = UserSettings.Default;

                // Geometry is stored only in the Normal state, so a maximized or minimized close
                // keeps the previously saved values.
                if (WindowState == WindowState.Normal)
                {
                    settings.MainWindowLeft = Left;
                    settings.MainWindowTop = Top;
                    settings.MainWindowWidth = Width;
                    settings.MainWindowHeight = Height;
                    // ActualHeight records the rendered size even when the row is star-sized.
                    settings.MainWindowTopGridHeight = topRow.ActualHeight;
                }

                // Clears the active drawing's implied (pickfirst) selection, if a document is
                // open, before saving the settings.
                AcadApplication.DocumentManager.MdiActiveDocument?.Editor.SetImpliedSelection(new ObjectId[0]);
                settings.Save();
            }
            catch
            {
            }
        }

        private void familyDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Runs only once the window and chart are loaded and the axis is attached to a chart.
            // It pads the family's Y range by 1 on each side, so values 10..50 become an axis of
            // 9..51.
            if (ViewModel.SelectedFamily != null && IsLoaded && mainChart.IsLoaded && mainChart.AxisY.Chart != null)
            {
                mainChart.AxisY[0].SetRange(ViewModel.SelectedFamily.MinYVal - 1d, ViewModel.SelectedFamily.MaxYVal + 1d);
            }
        }

        private void btnRunOrCancelAll_Click(object sender, MouseButtonEventArgs e)
        {
        }

        private void Chart_PreviewRangeChanged(PreviewRangeChangedEventArgs eventArgs)
        {
            // Cancels any zoom or pan that would hide part of the family's data. With data 10..50,
            // a preview of 12..60 is cancelled because its minimum is above 10.
            if (eventArgs.PreviewMinValue > ViewModel.SelectedFamily.MinYVal)
            {
                eventArgs.Cancel = true;
            }

            if (eventArgs.PreviewMaxValue < ViewModel.SelectedFamily.MaxYVal)
            {
                eventArgs.Cancel = true;
            }
        }

        private void btnEditFamily_Click(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (ViewModel.SelectedFamily != null)
                {
                    // Passes a new object as the command argument. The call only happens when a
                    // family is selected.
                    ViewModel.OpenEditFamily(new object());
                }
            }
            catch (Exception ex)
            {
                ((AddIn)Commands.AddIn).ExceptionHandler.Show(ex, "Error editing family", null);
            }
        }

        private void SurfaceOrAnalysisLayerComboBox_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // The IsLoaded guard ignores selection changes raised while the XAML is still
                // initializing and bindings are being set.
                if (IsLoaded)
                {
                    ViewModel.UpdateSurfaceManagement();
                }
            }
            catch (Exception ex)
            {
                ((AddIn)Commands.AddIn).ExceptionHandler.Show(ex, "Error updating surface management", null);
            }
        }

        private void SurfaceOrAnalysisLayer_OnChecked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (IsLoaded)
                {
                    ViewModel.UpdateSurfaceManagement();
                }
            }
            catch (Exception ex)
            {
                ((AddIn)Commands.AddIn).ExceptionHandler.Show(ex, "Error updating surface management", null);
            }
        }

        private void familyDataGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            try
            {
                // Uses the editing element's parent cell to find the column. Only edits in the
                // column whose header text is "Order" make the view model rebuild from its current
                // GradingFamilies.
                var cell = e.EditingElement.Parent as DataGridCell;
                if (cell != null && cell.Column.Header.ToString() == "Order")
                {
                    ViewModel.UpdateFamilies(ViewModel.GradingFamilies);
                }
            }
            catch (Exception ex)
            {
                ((AddIn)Commands.AddIn).ExceptionHandler.Show(ex, "Error editing cell", null);
            }
        }

        /// <summary>
        /// Values assigned through the interface are ignored.
        /// </summary>
        public bool Ready { set { } }

        /// <summary>
        /// Explicit interface members forward to the Window's own Show, ShowDialog and WindowState.
        /// </summary>
        void IAutoCADAddinWindow.Show()
        {
            Show();
        }

        bool? IAutoCADAddinWindow.ShowDialog()
        {
            return ShowDialog();
        }

        WindowState IAutoCADAddinWindow.WindowState
        {
            get { return WindowState; }
            set { WindowState = value; }
        }
    }
}
