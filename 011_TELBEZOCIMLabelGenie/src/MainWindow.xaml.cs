/*
 * Main window of the AutoCAD add-in. The constructor records the window in a static property,
 * binds a new ViewModelMain as its DataContext and asks it for the default view. On load it
 * restores position and size from UserSettings. On closing it stores them back, and it refuses to
 * close while the window is disabled. After closing it disposes the view model. Toolbar buttons
 * open their context menus below themselves, an options handler shows OptionsWindow modally, and
 * the IAutoCADAddinWindow members forward to the Window's own members.
 */
using TELBEZO.CIM.LabelGenie.Windows;
using TELBEZO.Util.UserControls.WPF;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace TELBEZO.CIM.LabelGenie
{
    public partial class MainWindow : IAutoCADAddinWindow
    {
        /// <summary>
        /// Holds the most recently constructed MainWindow, since each constructor call overwrites
        /// it; AcadFieldCustomizationDialog uses it as its Owner.
        /// </summary>
        internal static MainWindow AppMainWindow { get; private set; }
        internal static MainWindow Instance => AppMainWindow;
        internal static MainWindow GetInstance() => AppMainWindow;
        public MainWindow()
        {
            // Assigned first so the static accessors already return this window while
            // InitializeComponent and ViewModelMain's constructor run.
            AppMainWindow = this;
            InitializeComponent();
            DataContext = new ViewModelMain(this);
            // Relies on the DataContext set just above, because ViewModel is a cast of
            // DataContext.
            ViewModel.SetDefaultView();
        }
        /// <summary>
        /// Throws InvalidCastException if DataContext is ever replaced by an object of another
        /// type.
        /// </summary>
        ViewModelMain ViewModel => (ViewModelMain)DataContext;


        #region WINDOW BEHAVIORS
        private void SetWindowPosition()
        {
            // Any exception is swallowed, leaving whatever position had been applied before the
            // failure.
            try
            {
                if (UserSettings.LoadCurrent().RememberLastWindowSizeAndPosition)
                {
                    // Only on a single-screen setup is the saved Left checked against the primary
                    // screen; with several screens it is used unchecked.
                    if (System.Windows.Forms.Screen.AllScreens.Length == 1 && System.Windows.Forms.Screen.PrimaryScreen != null)
                    {
                        // For example, Left 2500 on a 1920-wide working area, or Left -900 with
                        // Width 800, falls back to 200,200 and skips restoring the size.
                        if ((UserSettings.LoadCurrent().Left > System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width) || (UserSettings.LoadCurrent().Left + UserSettings.LoadCurrent().Width < 0))
                        {
                            Left = 200;
                            Top = 200;
                            return;
                        }
                    }
                    // A saved pair of zeros is treated as never saved; restoring happens if either
                    // value is nonzero.
                    if (UserSettings.LoadCurrent().Left != 0 || UserSettings.LoadCurrent().Top != 0)
                    {
                        Left = UserSettings.LoadCurrent().Left;
                        Top = UserSettings.LoadCurrent().Top;
                    }
                    if (UserSettings.LoadCurrent().Width != 0 || UserSettings.LoadCurrent().Height != 0)
                    {
                        Width = UserSettings.LoadCurrent().Width;
                        Height = UserSettings.LoadCurrent().Height;
                    }
                }
                else
                {
                    // Without remembering, the window goes to a fixed 200,200 and keeps its
                    // default size.
                    Left = 200;
                    Top = 200;
                }
            }
            catch { }
        }
        private void SaveWindowState()
        {
            try
            {
                // Bounds are recorded only in the Normal state, so a maximized or minimized close
                // keeps the previously stored values; Save still runs either way.
                if (WindowState == WindowState.Normal)
                {
                    UserSettings.LoadCurrent().Left = Left;
                    UserSettings.LoadCurrent().Top = Top;
                    UserSettings.LoadCurrent().Width = Width;
                    UserSettings.LoadCurrent().Height = Height;
                }
                UserSettings.LoadCurrent().Save();
            }
            catch { }
        }
        #endregion


        void ShowOptionsWindow()
        {
            try
            { 
                OptionsWindow window = new OptionsWindow();
                window.Owner = this;
                window.ShowDialog();
            }
            catch (System.Exception ex)
            {
                Commands.GetAddIn().ExceptionHandler.Show(ex, "Opening Options Window");
            }
        } 
        #region EVENTS
        void OnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                SetWindowPosition();
            }
            catch (System.Exception ex)
            {
                Commands.GetAddIn().ExceptionHandler.Show(ex, "Setting Window Position");
            }
        }
        private void OnClosing(object sender, CancelEventArgs e)
        {
            try
            {
                // A disabled window cannot be closed: the close is cancelled silently and nothing
                // is saved.
                if (IsEnabled)
                {
                    SaveWindowState();
                }
                else
                {
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                Commands.GetAddIn().ExceptionHandler.Show(ex, "Saving Window State");
            }
        }
        private void OnClosed(object sender, EventArgs e)
        {
            try
            {
                // Runs only after the window has actually closed, so a cancelled close never
                // disposes the view model.
                ViewModel.Dispose();
            }
            catch { }
        }
        private void OnRibbonToolStripClick(object sender, EventArgs e)
        {
            // Clicks from anything other than a ToolStripButton with a context menu are ignored.
            ToolStripButton TSB = sender as ToolStripButton;
            if (TSB != null && TSB.ContextMenu != null)
            {
                // The menu is enabled and anchored below the clicked button before being opened.
                TSB.ContextMenu.IsEnabled = true;
                TSB.ContextMenu.PlacementTarget = TSB;
                TSB.ContextMenu.Placement = PlacementMode.Bottom;
                TSB.ContextMenu.IsOpen = true;
            }
        }

        private void OnOptionsClick(object sender, RoutedEventArgs e)
        {
            try
            {
                ShowOptionsWindow();
            }
            catch (System.Exception ex)
            {
                Commands.GetAddIn().ExceptionHandler.Show(ex, "Opening Options");
            }
        }

        private void OnExitClick(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch (System.Exception ex)
            {
                Commands.GetAddIn().ExceptionHandler.Show(ex, "Closing Application");
            }
        }
        #endregion

        /// <summary>
        /// These explicit interface members forward directly to the Window's own Show, ShowDialog
        /// and WindowState.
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
