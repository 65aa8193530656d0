/*
 * Hosts the region creation window of the earthwork add-in and keeps its settings in step with the
 * drawing and the user settings. The constructor registers the window as the static Instance and
 * reads the drawing settings into UserSettings. It then creates a ViewModelMain and sets a
 * RegionCreationViewModel as the data context. On Loaded the saved bounds are restored; on Closing
 * the bounds, region creation settings and drawing settings are saved, and on Closed the
 * ViewModelMain is disposed. The IAutoCADAddinWindow members forward to the WPF window.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.EarthworkProcessor.ViewModels;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.ViewModels;

using TELBEZO.Util.UserControls.WPF;

namespace TELBEZO.CIM.EarthworkProcessor
{
    public partial class RegionCreationWindow : IAutoCADAddinWindow
    {
        /// <summary>
        /// Overwritten by every constructor call, so it refers to the most recently created window.
        /// </summary>
        private static RegionCreationWindow _instance;
        private readonly ViewModelMain _viewModelMain;

        internal static RegionCreationWindow Instance
        {
            get { return _instance; }
            set { _instance = value; }
        }

        private RegionCreationViewModel ViewModel
        {
            get { return (RegionCreationViewModel)this.DataContext; }
        }

        public RegionCreationWindow()
        {
            Instance = this;
            InitializeComponent();
            // Drawing settings are stored into UserSettings before the view model is created and
            // initialized.
            UserSettings.Instance.EarthworkProcessorSettings = EarthworkProcessor.ReadDrawingSettings(UserSettings.Instance.EarthworkProcessorSettings);
            // Kept for the options dialog, for saving in SaveSettings and for disposal in
            // Window_Closed.
            _viewModelMain = new ViewModelMain(null, false);
            this.DataContext = new RegionCreationViewModel(this);
            ViewModel.Initialize();
            if (ViewModel.CloseAction == null)
                ViewModel.CloseAction = CloseWindow;
            this.Loaded += Window_Loaded;
        }

        /// <summary>
        /// Write-only; forwards the value to the view model's Ready flag on ViewModelBase.
        /// </summary>
        public bool Ready
        {
            set { ((ViewModelBase)ViewModel).Ready = value; }
        }

        private void ShowOptions()
        {
            try
            {
                // Passing false makes the options dialog show the region creation checkbox, and
                // Owner ties the modal dialog to this window.
                new OptionsWindow(_viewModelMain, false) { Owner = this }.ShowDialog();
            }
            catch (Exception ex)
            {
                ((AddIn)Commands.AddIn).ExceptionHandler.Show(ex, "An error occurred while opening the options.");
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                RestoreWindowPosition();
            }
            catch (Exception ex)
            {
                ((AddIn)Commands.AddIn).ExceptionHandler.Show(ex, "An error occurred while loading the window.");
            }
        }

        private void RestoreWindowPosition()
        {
            try
            {
                var formSettings = UserSettings.Instance.OffsetFormSettings;
                // When remembering is off, the window is simply placed at 200,200.
                if (formSettings.RememberLastWindowSizeAndPosition)
                {
                    // With a single screen, saved bounds lying fully off the primary working area
                    // reset the position and skip the saved size. For example, Left 2500 on a
                    // 1920-wide area, or Left -900 with Width 800, gives 200,200.
                    if (System.Windows.Forms.Screen.AllScreens.Length == 1 && System.Windows.Forms.Screen.PrimaryScreen != null
                        && (formSettings.Left > System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width
                            || formSettings.Left + formSettings.Width < 0d))
                    {
                        Left = 200d;
                        Top = 200d;
                        return;
                    }

                    // A saved value of 0,0 counts as nothing saved, so the window keeps its
                    // current position; the same applies to a zero size below.
                    if (formSettings.Left != 0d || formSettings.Top != 0d)
                    {
                        Left = formSettings.Left;
                        Top = formSettings.Top;
                    }

                    if (formSettings.Width != 0d || formSettings.Height != 0d)
                    {
                        Width = formSettings.Width;
                        Height = formSettings.Height;
                    }

                    // Checked again after the saved size is applied: if the right edge is still
                    // left of 0, the window is moved back to 200,200.
                    if (Left + Width < 0d)
                    {
                        Left = 200d;
                        Top = 200d;
                    }
                }
                else
                {
                    Left = 200d;
                    Top = 200d;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens the clicked button's context menu directly below the button.
        /// </summary>
        private void tsmMain_Click(object sender, EventArgs e)
        {
            var button = sender as ToolStripButton;
            if (button != null && button.ContextMenu != null)
            {
                button.ContextMenu.IsEnabled = true;
                button.ContextMenu.PlacementTarget = button;
                button.ContextMenu.Placement = PlacementMode.Bottom;
                button.ContextMenu.IsOpen = true;
            }
        }

        private void Options_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ShowOptions();
            }
            catch (Exception ex)
            {
                ((AddIn)Commands.AddIn).ExceptionHandler.Show(ex, "An error occurred while opening the options.");
            }
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                ((AddIn)Commands.AddIn).ExceptionHandler.Show(ex, "An error occurred while closing the window.");
            }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                SaveSettings();
            }
            catch (Exception ex)
            {
                ((AddIn)Commands.AddIn).ExceptionHandler.Show(ex, "An error occurred while saving the settings.");
            }
        }

        private void SaveSettings()
        {
            try
            {
                // Bounds are stored only in the Normal state, so a maximized or minimized window
                // leaves the last normal bounds in place.
                if (WindowState == WindowState.Normal)
                {
                    UserSettings.Instance.OffsetFormSettings.Left = Left;
                    UserSettings.Instance.OffsetFormSettings.Top = Top;
                    UserSettings.Instance.OffsetFormSettings.Width = Width;
                    UserSettings.Instance.OffsetFormSettings.Height = Height;
                }

                // The filter view model's settings are copied into the region creation settings so
                // they are included in the drawing save.
                ViewModel.RegionCreationSettings.FilterSettings = ViewModel.FilterViewModel.Settings;
                UserSettings.Instance.EarthworkProcessorSettings.RegionCreationSettings = ViewModel.RegionCreationSettings;
                // Clears the editor's implied selection by passing an empty id array.
                EarthworkProcessor.Editor.SetImpliedSelection(new ObjectId[0]);
                EarthworkProcessor.SaveDrawingSettings(UserSettings.Instance.EarthworkProcessorSettings);
                // Filter settings are set to null after the drawing save and before the user
                // settings save, so only the drawing save receives them from this object.
                UserSettings.Instance.EarthworkProcessorSettings.RegionCreationSettings.FilterSettings = null;
                UserSettings.Instance.Save();
                _viewModelMain.SaveSettings();
            }
            catch
            {
            }
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            try
            {
                ((MainAddInViewModelBase)_viewModelMain).Dispose();
            }
            catch
            {
            }
        }

        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            var textBox = sender as TextBox;
            // Selection is queued on the dispatcher so it runs after the focus event has been
            // handled.
            textBox.Dispatcher.BeginInvoke(new Action(() => textBox.SelectAll()));
        }

        private void txtOffset_ValidationError(object sender, ValidationErrorEventArgs e)
        {
            // An "Offset" error is added only when the settings have no error yet, so repeated
            // validation failures do not add more entries; removal clears it.
            if (e.Action == ValidationErrorEventAction.Added)
            {
                var viewModel = (RegionCreationViewModel)this.DataContext;
                if (!viewModel.RegionCreationSettings.HasErrors)
                    viewModel.RegionCreationSettings.AddError("Offset", "Invalid value.");
            }
            else if (e.Action == ValidationErrorEventAction.Removed)
            {
                ((RegionCreationViewModel)this.DataContext).RegionCreationSettings.RemoveError("Offset");
            }
        }

        /// <summary>
        /// The explicit interface members forward to the window's own Show, ShowDialog and
        /// WindowState.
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

        private void CloseWindow()
        {
            Close();
        }
    }
}
