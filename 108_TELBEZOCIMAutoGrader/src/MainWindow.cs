/*
 * Main window of an AutoCAD add-in that hosts the view model, a family grid and a LiveCharts
 * chart, along with menu actions for options, help, videos, about, licensing and support links.
 * The constructor makes one MainViewModel and uses it as the DataContext, and every handler later
 * works through that same object. On Loaded, the saved size and position are restored and then the
 * top row height cap is kept in step with the window height. On Closing, the UI is flushed, the
 * license manager is released, the window bounds are saved, and the view model then persists
 * families and surface settings. Grid selection drives the chart's Y range, and the chart refuses
 * zooms that would hide part of the selected family's data.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using System.Reflection;
using AcAp = Autodesk.AutoCAD.ApplicationServices;
using AcDb = Autodesk.AutoCAD.DatabaseServices;
using AcGi = Autodesk.AutoCAD.GraphicsInterface;
using AcGe = Autodesk.AutoCAD.Geometry;
using acApp = Autodesk.AutoCAD.ApplicationServices.Application;
using System.Windows.Forms;
using TELBEZO.Util.CommonDialogs;

using System.Windows.Threading;
using TELBEZO.CIM.AutoGrader.Windows;
using TELBEZO.RET.AppLicensing;
using LiveCharts;
using LiveCharts.Wpf;
using LiveCharts.Defaults;

namespace TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window, IAutoCADAddinWindow
    {
        /// <summary>
        /// The single view model for the window, also set as DataContext, so the Closing handler's
        /// DataContext cast reaches this same instance.
        /// </summary>
        MainViewModel _viewModel;

        public double gridHeight;
        public double topGridHeight;
        public double bottomGridHeight;

        #region "Constructors"

        public MainWindow()
        {            
            InitializeComponent();

            // Set as DataContext before Common.Initialize runs, so bindings already have their
            // source when any later setup happens.
            _viewModel = new MainViewModel();
            this.DataContext = _viewModel;

            Common.Initialize();

            // Loaded is where bounds are restored and SizeChanged is attached, so no resize cap
            // logic runs before the window has an actual height.
            this.Loaded += new RoutedEventHandler(MainWindow_Loaded);
            this.Closing += new System.ComponentModel.CancelEventHandler(MainWindow_Closing);
        }

        #endregion

        #region "Properties"

        public Boolean Ready
        {
            set { }
        }
        #endregion

        #region "Events"
        private void MainWindow_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            RestoreLastWindowSizeAndPosition();
            // Caps the top row at the window height less a fixed 289 units; for example, a window
            // 900 high lets the top row grow to 611 at most.
            topRow.MaxHeight = this.ActualHeight - 289;
            this.SizeChanged += MainWindow_SizeChanged;
        }

        void MainWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
                    try
                    {
                        // Flushes pending UI work before anything is torn down.
                        Common.FlushUI();

                        MainViewModel _main = this.DataContext as MainViewModel;
                        if (_main.m_LicenseManager != null)
                        {
                            // The manager is disposed and then the reference is cleared, so the
                            // null check skips it if the window closes again.
                            _main.m_LicenseManager.Dispose();
                            _main.m_LicenseManager = null;
                        }

                        SaveWindowSizeAndPosition();
                    }
                    catch (Exception ex)
                    {
                        Common.ShowException(ex, "MainWindow_Closing", this);
                    }
                    // These two saves sit after the try block, so they still run when flushing,
                    // disposing or saving the bounds throws; their own exceptions are not caught
                    // here.
                    _viewModel.SaveFamilies();
                    _viewModel.SaveSurfaceManagementSettings();
        }

        private void MainWindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                // Same cap as on load, recomputed on each resize so the top row can never push the
                // rest of the layout out of view.
                topRow.MaxHeight = this.ActualHeight - 289;
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "MainWindow_SizeChanged", this);
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "btnClose_Click", this);
            }
        }

        private void tsmMain_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Opens the sending tool-strip button's context menu on a plain click, placed
                // directly below the button.
                TELBEZO.Util.UserControls.WPF.ToolStripButton button = sender as TELBEZO.Util.UserControls.WPF.ToolStripButton;
                button.ContextMenu.IsEnabled = true;
                button.ContextMenu.PlacementTarget = button;
                button.ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
                button.ContextMenu.IsOpen = true;
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "", null);
            }
        }

        private void Options_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenOptions();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "Options_Click", this);
            }
        }

        private void Help_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Help();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "Help_Click", this);
            }
        }

        private void Videos_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ShowVideos();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "Videos_Click", this);
            }
        }

        private void About_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                About();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "About_Click", this);
            }
        }

        private void RequestFeature_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The feature-request link is built by AboutForm from the display name and the
                // executing assembly, then opened by the shell's default handler through
                // Process.Start.
                System.Diagnostics.Process.Start(AboutForm.UpdateRequestFeatureURL("https://support.example/request-feature", Common.GetApplicationDisplayName(), Assembly.GetExecutingAssembly()));
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "RequestFeature_Click", this);
            }
        }

        private void ReportBug_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Same as the feature request, but the AutoCAD version number is also passed into
                // the link builder.
                System.Diagnostics.Process.Start(AboutForm.UpdateReportBugURL("https://support.example/report-bug", Common.GetApplicationDisplayName(), Common.AutoCADVersionNumber, Assembly.GetExecutingAssembly()));
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "ReportBug_Click", this);
            }
        }

        private void ChangeLicense_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Hands licensing changes over to the license manager held by the view model.
                _viewModel.m_LicenseManager.ChangeLicensing();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "ChangeLicense_Click", this);
            }
        }

        private void Exit_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "Exit_Click", this);
            }
        }

        private void ContactSupport_Click(object sender, RoutedEventArgs e)
        {
            Common.ContactSupport(TELBEZOSupportType.Email, this);
        }

        #endregion

        #region "Methods"
        private void Help()
        {
            // The window is passed as owner so the user guide is tied to this window.
            UserGuideFunctions.ShowUserGuide(Common.GetProductName(), new WindowWrapper(this));
        }

        private void About()
        {
            string installerUrl = string.Empty;
            // Both URLs come from the product info, and AboutFormData gets them together with the
            // AutoCAD version, build and language.
            string buyNowUrl = Common.GetProductInfo().GetBuyNowUrl();
            installerUrl = Common.GetProductInfo().GetLatestInstallerDownloadUrl();

            AboutFormData aboutData = new AboutFormData(Common.GetApplicationDisplayName(), Common.GetApplicationVersion(), Common.AutoCADVersionNumber,
                Common.AutoCADVersionBuild, Common.AutoCADLanguage, Common.GetProductName(), Assembly.GetExecutingAssembly(),
                installerUrl, buyNowUrl, "https://support.example/request-feature", "https://support.example/report-bug");
            aboutData.ProductFamily = ProductFamily.CIM;

            AboutForm aboutForm = new AboutForm(aboutData);
            // Shown modally with this window as owner, so the main window waits until the About
            // form closes.
            aboutForm.ShowDialog(new WindowWrapper(this));
        }

        private void OpenOptions()
        {
            try
            {
                OptionsWindow optionsWindow = new OptionsWindow();
                optionsWindow.Owner = this;

                // Shown through AutoCAD's modal-window service rather than Window.ShowDialog; only
                // an explicit true result (OK) refreshes the default-family formatting, and false
                // or null leaves it alone.
                bool? result = Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowModalWindow(optionsWindow);
                if (result == true)
                {
                    _viewModel.UpdateMatchDefaultFamilyFormatting();
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "OpenOptions", this);
            }
        }

        private void ShowVideos()
        {
            System.Diagnostics.Process.Start(AboutForm.GetVideosURL(Common.GetApplicationDisplayName()));
        }

        private void RestoreLastWindowSizeAndPosition()
        {
            try
            {
                // With remembering turned off, the window simply opens at 200,200 with its default
                // size.
                if (UserSettings.Default.RememberLastWindowSizeAndPosition)
                {
                    // if both of one primary monitor
                    if ((System.Windows.Forms.Screen.AllScreens.Length == 1) && (System.Windows.Forms.Screen.PrimaryScreen != null))
                    {
                        // this covers the scenario where the user was last using two monitors and moved the window to the second monitor
                        // so when it's restored to two monitors, it will be restored on the second monitor
                        if ((UserSettings.Default.MainWindowLeft > System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width) ||
                            ((UserSettings.Default.MainWindowLeft + UserSettings.Default.MainWindowWidth) < 0))
                        {
                            // Saved bounds that sit wholly beyond the primary screen are
                            // discarded; for example, with a 1920-wide primary screen and a saved
                            // left of 2100, the window goes to 200,200, and the early return also
                            // skips restoring the size and grid height.
                            this.Left = 200;
                            this.Top = 200;
                            return;
                        }
                    }

                    // otherwise, it's fine - just restore it to it's last saved position and size
                    if ((UserSettings.Default.MainWindowLeft != 0) || (UserSettings.Default.MainWindowTop != 0))
                    {
                        this.Left = UserSettings.Default.MainWindowLeft;
                        this.Top = UserSettings.Default.MainWindowTop;
                    }
                    if ((UserSettings.Default.MainWindowWidth != 0) || (UserSettings.Default.MainWindowHeight != 0))
                    {
                        this.Width = UserSettings.Default.MainWindowWidth;
                        this.Height = UserSettings.Default.MainWindowHeight;
                    }

                    if (UserSettings.Default.MainWindowTopGridHeight != 0)
                    {
                        // Restores the splitter position by giving the top row a fixed pixel
                        // height.
                        GridLength newHeight = new GridLength(UserSettings.Default.MainWindowTopGridHeight);
                        topRow.Height = newHeight;
                    }
                }
                else
                {
                    this.Left = 200;
                    this.Top = 200;
                }
            }
            catch
            {
                //ignore errors - we will just position & size it normally
                //careful not to show the user any errors, as that will mess up the default window positioning
            }
        }

        private void SaveWindowSizeAndPosition()
        {
            try
            {
                // Bounds are stored only while the window is in its normal state, so maximized or
                // minimized bounds never overwrite the last normal ones; the settings are still
                // saved in every state.
                if (this.WindowState == WindowState.Normal)
                {
                    UserSettings.Default.MainWindowLeft = this.Left;
                    UserSettings.Default.MainWindowTop = this.Top;
                    UserSettings.Default.MainWindowWidth = this.Width;
                    UserSettings.Default.MainWindowHeight = this.Height;
                    // ActualHeight is used here because it reflects where the user actually
                    // dragged the row, which restore then reapplies as a fixed height.
                    UserSettings.Default.MainWindowTopGridHeight = topRow.ActualHeight;
                }

                UserSettings.Default.Save();
            }
            catch
            {
                // ignore any errors - MainWindow closing can be nasty otherwise
            }
        }

        private void FamilyDataGrid_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // All four guards must hold before the axis is touched: a family must be selected, and
            // both the window and chart must be loaded with the Y axis attached to a chart.
            if(
                        _viewModel.SelectedFamily != null &&
            this.IsLoaded &&
            mainChart.IsLoaded &&
            mainChart.AxisY.Chart != null)
            {
                // Pads the axis by one unit on each side of the family's data; for example, a
                // minimum of 10 and a maximum of 25 give a range of 9 to 26.
                mainChart.AxisY[0].SetRange(_viewModel.SelectedFamily.MinYVal - 1, _viewModel.SelectedFamily.MaxYVal + 1);
            }

            
        }

        #endregion

        #region IAutoCADAddinWindow Members

        void IAutoCADAddinWindow.Show()
        {
            this.Show();
        }

        bool? IAutoCADAddinWindow.ShowDialog()
        {
            return this.ShowDialog();
        }

        /// <summary>
        /// Explicit interface members forward to the Window's own Show, ShowDialog and WindowState,
        /// so callers holding the interface drive this window directly.
        /// </summary>
        WindowState IAutoCADAddinWindow.WindowState
        {
            get
            {
                return this.WindowState;
            }
            set
            {
                WindowState = value;
            }
        }

        #endregion

        private void wndAutoGrader_MouseDown(object sender, MouseButtonEventArgs e)

        {
            try
            {
                System.Windows.Controls.Button bt = sender as System.Windows.Controls.Button;

                if (bt.Name == "btnRunAll")
                {
                }
            }
            catch
            {
                // If handling fails, the run and close buttons are re-enabled so the user is not
                // left without controls.
                btnRunAll.IsEnabled = true;
                btnClose.IsEnabled = true;
            }
        }

        private void familyDataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // A double-click opens the edit dialog only when a family is selected; the fresh
                // object is passed as the command argument.
                if (_viewModel.SelectedFamily != null)
                {
                    this._viewModel.OpenEditFamily(new object());
                }

            }
            catch (Exception _ex)
            {
                TELBEZO.CIM.AutoGrader.Common.ShowException(_ex, "familyDataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)", this);
            }
        }

        private void mainChart_PreviewRangeChanged(LiveCharts.Events.PreviewRangeChangedEventArgs e)
        {
            if (_viewModel.SelectedFamily == null)
            {
                return;
            }

            // Cancels any zoom or pan whose range would cut off the selected family's data. With a
            // minimum of 10 and a maximum of 25, a preview of 12 to 30 is rejected and 5 to 30 is
            // allowed, so zooming out is allowed but the data can never be clipped.
            if (e.PreviewMinValue > _viewModel.SelectedFamily.MinYVal)
            {
                e.Cancel = true;
            }

            if (e.PreviewMaxValue < _viewModel.SelectedFamily.MaxYVal)
            {
                e.Cancel = true;
            }
        }

        private void familyDataGridSurface_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            try
            {
                // Selection events raised before the window finishes loading are ignored, so
                // surface management is rebuilt only after load.
                if (this.IsLoaded)
                {
                    this._viewModel.UpdateSurfaceManagement();
                }
            }
            catch (Exception _ex)
            {
                TELBEZO.CIM.AutoGrader.Common.ShowException(_ex, "grdSurfaceManagement_SelectedCellsChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)", null);
            }
        }

        private void chkShowMismatchesOnly_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Toggling the mismatch filter rebuilds the surface-management data through the
                // same view-model call as a grid selection change, again only after load.
                if (this.IsLoaded)
                {
                    this._viewModel.UpdateSurfaceManagement();
                }
            }
            catch (Exception _ex)
            {
                TELBEZO.CIM.AutoGrader.Common.ShowException(_ex, "grdSurfaceManagement_SelectedCellsChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)", null);
            }
        }
    }
}
