/*
 * Hosts the sheet assistant's main WPF window inside Revit and forwards the user's clicks,
 * double-clicks and combo changes to the MainViewModel read from DataContext. After loading, the
 * window restores its saved position and size from UserSettings, then has the view model reload
 * its settings before the list views and the two preview canvases are refreshed. Two fields shared
 * between handlers carry the sheet view last clicked in each preview canvas; the alignment combo
 * handlers then align that view through PreviewHandler. The list views are also handed to the
 * SheetsHandler singleton. Closing saves the window bounds and disposing happens only after the
 * window has closed.
 */
using Autodesk.Revit.UI;
using TELBEZO.RET.SheetAssistant.Enums;
using TELBEZO.RET.SheetAssistant.Helpers;
using TELBEZO.RET.SheetAssistant.Models;
using TELBEZO.RET.SheetAssistant.Settings;
using TELBEZO.RET.SheetAssistant.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using TELBEZO.Revit.Shared;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Rectangle = System.Windows.Shapes.Rectangle;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.Views.UserControls;
using System.Windows.Interop;
using System.ComponentModel;

namespace TELBEZO.RET.SheetAssistant.Views
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : System.Windows.Window, IAddinWindow
    {
        readonly Autodesk.Revit.UI.UIApplication _uiapp;
        readonly IList<SheetType> _sheetTypeList;
        readonly List<SheetViewType> _sheetViewTypeList;
        private readonly SheetViewType _emptySheetViewType;
        SheetViewType _emptySheetSelectedSV;
        SheetViewType _sheetSelectedSV;
        /// <summary>
        /// The cast runs on every access, so a DataContext of another type throws
        /// InvalidCastException at the first use, and an unset DataContext leads to a
        /// NullReferenceException.
        /// </summary>
        private TELBEZO.RET.SheetAssistant.ViewModels.MainViewModel viewModel => (TELBEZO.RET.SheetAssistant.ViewModels.MainViewModel)DataContext;

        /// <summary>
        /// Set by every constructor call, so it always points at the most recently built window,
        /// even after that window has closed; GetWindow relies on IsLoaded to tell a live window
        /// from a stale one.
        /// </summary>
        private static MainWindow _instance;

        internal static MainWindow Instance
        {
            get => _instance;
            private set => _instance = value;
        }

        public MainWindow(Autodesk.Revit.UI.UIApplication uiapp)
        {
            // Instance is assigned before anything else, so GetWindow and other code see this
            // window even if a later constructor step throws.
            Instance = this;

            InitializeComponent();

            // viewModel is read from DataContext, so Initialize is called only after
            // InitializeComponent has loaded the window's markup.
            viewModel.Initialize();

            _uiapp = uiapp;

            _sheetTypeList = new List<SheetType>();
            _emptySheetSelectedSV = new SheetViewType();
            _sheetSelectedSV = new SheetViewType();

            // This binding is registered on this window instance, so Help within this window runs
            // this window model's HelpCommand, and the binding goes away with the window.
            this.CommandBindings.Add(
                new CommandBinding(ApplicationCommands.Help,
                    (a, e) => viewModel.HelpCommand.Execute(null)));

            // These lambdas capture this window, so the view model keeps a reference to the window
            // for as long as it holds the handlers.
            viewModel.RequestClose += () => this.Close();
            viewModel.CustomOptionsWindowRequested += () => { };
            viewModel.LoadAndApplySettingsRequested += () => this.LoadAndApplySheetSettings();
        }

        /// <summary>
        /// Returns the live window if one is loaded; otherwise it builds a new one but does not
        /// show it, leaving Show or ShowDialog to the caller.
        /// </summary>
        internal static MainWindow GetWindow(UIApplication a)
        {
            if (Instance != null && Instance.IsLoaded)
            {
                return Instance;
            }
            if (a is null)
            {
                throw new ArgumentNullException(nameof(a));
            }
            // The new window gets the application's stored UIApplication; the argument is used
            // only to find Revit's window handle below.
            var window = new MainWindow(App.Instance().RevitEnvironment.UiApplication)
            {
                Title = App.Instance().Environment.ApplicationDisplayName
            };
            // Making Revit's main window the Win32 owner keeps this window above Revit and lets it
            // minimize and restore together with Revit.
            var handle = new Revit.Shared.RevitWindowHandle(a);
            var helper = new WindowInteropHelper(window);
            helper.Owner = handle.Handle;
            return window;
        }

        /// <summary>
        /// Applies the saved bounds only when the user asked for them to be remembered; any
        /// exception is swallowed and the window keeps the position it had.
        /// </summary>
        private void SetWindowPos()
        {
            try
            {
                if (UserSettings.Default.RememberLastWindowSizeAndPosition)
                {
                    // The off-screen check uses the bounds of all attached monitors together, so a
                    // large or negative Left stays valid while a monitor is there.
                    if (System.Windows.Forms.Screen.AllScreens.Length > 0)
                    {
                        //Check if Left is beyond the monitors now attached - e.g. in a 3 monitor set up
                        //if we use an onscreen window to save RET preview, and the next time we 
                        //return to a 2 monitor setup, this is the equivalent of a 3 monitor setup
                        if (UserSettings.Default.Left > System.Windows.Forms.SystemInformation.VirtualScreen.Right || UserSettings.Default.Left + UserSettings.Default.Width < System.Windows.Forms.SystemInformation.VirtualScreen.Left)
                        {
                            // An off-screen saved position falls back to 200,200 and returns at
                            // once, so the saved Width and Height are not applied either. Only the
                            // horizontal extent is checked; Top is not compared with the screen.
                            Left = 200;
                            Top = 200;
                            return;
                        }
                    }

                    // A saved Left and Top of both zero are treated as never saved, so the
                    // position from the markup stays.
                    if (UserSettings.Default.Left != 0 || UserSettings.Default.Top != 0)
                    {
                        Left = UserSettings.Default.Left;
                        Top = UserSettings.Default.Top;
                    }
                    // Width and Height of both zero likewise mean nothing was saved, and the
                    // window keeps its default size.
                    if (UserSettings.Default.Width != 0 || UserSettings.Default.Height != 0)
                    {
                        this.Width = UserSettings.Default.Width;
                        this.Height = UserSettings.Default.Height;
                    }
                }
                else
                {
                    // When remembering is off, the size from the markup is kept and only the
                    // position is fixed.
                    Left = 200;
                    Top = 200;
                }
            }
            catch
            {
                //using user control or control templates
            }
        }

        /// <summary>
        /// Called on Loaded, from the refresh button and through the view model's
        /// LoadAndApplySettingsRequested event. The view model loads first, so the list views
        /// refreshed afterwards show its new data. Any exception, including a null
        /// LoadConfigFileName or SelectedSourceSheetID, skips every remaining step without a
        /// message.
        /// </summary>
        public void LoadAndApplySheetSettings()
        {
            try
            {
                viewModel.LoadAndApplySheetSettings();

                //The new Sheets Panel is given to SheetsHandler. It's used to later add the successfully created sheets to the 
                // New Sheets Panel if there is an option to do so
                SheetsHandler.Instance.SheetsListViewTargetSheets = SheetsListViewTargetSheets;
                // Items.Refresh rebuilds the displayed rows, so item changes the list has not been
                // told about become visible.
                SheetsListViewTargetSheets.Items.Refresh();

                SheetsViewsListViewTargetSheets.Items.Refresh();

                SheetsHandler.Instance.SheetsListViewNewSheets = SheetsListViewNewSheets;
                SheetsListViewNewSheets.Items.Refresh();

                string fileNameConfig = UserSettings.Default.LoadConfigFileName;
                // An empty file name means no saved configuration, so the configuration canvas is
                // left as it is.
                if (fileNameConfig.Length > 0)
                {
                    //Null the Preview Element so that we can be sure to dump the previous preview.
                    RevitService.LoadConfigSheetPreviewElement = null;
                    PreviewHandler.Instance.ResizeAndDraw(fileNameConfig, LoadConfigSheetCanvas, true);
                }
                if (UserSettings.Default.SelectedSourceSheetID.Length > 0)
                {
                    // Looks the saved ID up only among the source sheets; a null result means that
                    // sheet is no longer found, and no selection or preview is restored.
                    var sheetSelected = viewModel.FindSheetByID(UserSettings.Default.SelectedSourceSheetID, PageType.Page_SourceSheets);
                    if (sheetSelected is not null)
                    {
                        viewModel.SelectedSourceSheetType = sheetSelected;
                        // The list's selection is set to the same object the view model holds, so
                        // the highlighted row and the view model's selected sheet agree.
                        SheetsListViewSheets.SelectedItem = viewModel.SelectedSourceSheetType;
                        SheetsListViewSheets.Items.Refresh();
                        //Null the Preview Element to dump the previous preview.
                        RevitService.SourceSheetPreviewElement = null;
                        // The source preview element is cleared just above, before this draw, so
                        // the canvas starts again from the restored sheet.
                        PreviewHandler.Instance.ResizeAndDraw(viewModel.SelectedSourceSheetType, SourceSheetCanvas, PreviewType.Preview_Source);
                    }
                }
            }
            catch (Exception)
            {
                //Incorrect settings format, typically due to version upgrade, just use the defaults.
            }
        }

        public void AddNewlyCreatedSheetsToNewSheetsPanel()
        {
            viewModel.AddNewlyCreatedSheetsToNewSheetsPanel();
        }

        /// <summary>
        /// Bounds are copied only while the window is in the Normal state, so a maximized or
        /// minimized window keeps the bounds saved earlier, but Save still runs. Any failure is
        /// swallowed.
        /// </summary>
        private void SaveWindowSettings()
        {
            try
            {
                //Don't Save Sizes If Minimized 
                if (WindowState == WindowState.Normal)
                {
                    UserSettings.Default.Left = this.Left;
                    UserSettings.Default.Top = this.Top;
                    UserSettings.Default.Width = this.Width;
                    UserSettings.Default.Height = this.Height;
                }
                UserSettings.Default.Save();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Closing is cancelled while the window is disabled, and bounds are saved only on an
        /// enabled close. An exception shows an error dialog and does not cancel the close.
        /// </summary>
        private void OnWindowClosing(object sender, CancelEventArgs e)
        {
            try
            {
                if (IsEnabled)
                {
                    SaveWindowSettings();
                }
                else
                {
                    // The window has been disabled by another window's opening
                    // (for example an About box or settings window), so closing is cancelled.
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                Common.ShowErrorDialog(ex, Languages.Translation.ErrorDuringClose, this);
            }
        }

        /// <summary>
        /// Runs after the window is gone; a failure while disposing is swallowed so closing is
        /// never stopped by it.
        /// </summary>
        private void OnClosed(object sender, EventArgs e)
        {
            try
            {
                viewModel.Dispose();
            }
            catch
            {
            }
        }

        /// <summary>
        /// ShowDialog blocks until the options window closes, and while it is open WPF disables the
        /// other windows on this thread, which is the disabled state OnWindowClosing checks for.
        /// </summary>
        private void OpenCustomOptionsWindow()
        {
            try
            {
                OptionsWindow optionsWindow = new OptionsWindow() { Owner = this };
                optionsWindow.ShowDialog();
            }
            catch (Exception ex)
            {
                Common.ShowErrorDialog(ex, Languages.Translation.ErrorDuringSettings, this);
            }
        }

        /// <summary>
        /// The layout selector gets this window both as its Owner and as a constructor argument.
        /// </summary>
        private void OpenLayoutSelector()
        {
            try
            {
                LayoutSelector layoutSelector = new LayoutSelector(this) { Owner = this };
                layoutSelector.ShowDialog();
            }
            catch (Exception ex)
            {
                Common.ShowErrorDialog(ex, Languages.Translation.ErrorDuringSettings, this);
            }
        }

        private void OpenSaveConfiguration()
        {
            try
            {
                SaveConfiguration saveConfigWindow = new SaveConfiguration() { Owner = this };
                saveConfigWindow.ShowDialog();
            }
            catch (Exception ex)
            {
                Common.ShowErrorDialog(ex, Languages.Translation.ErrorDuringSettings, this);
            }
        }

        /// <summary>
        /// OpenLayoutSelector already reports its own errors, so this catch sees only failures
        /// raised outside the dialog call.
        /// </summary>
        private void LayoutConfiguration_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenLayoutSelector();
            }
            catch (Exception ex)
            {
                Common.ShowErrorDialog(ex, Languages.Translation.ErrorDuringSettings, this);
            }
        }

        private void SaveConfig_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenSaveConfiguration();
            }
            catch (Exception ex)
            {
                Common.ShowErrorDialog(ex, Languages.Translation.ErrorDuringSettings, this);
            }
        }

        /// <summary>
        /// Write-only; the value goes straight to the view model and cannot be read back from the
        /// window.
        /// </summary>
        public bool Ready
        {
            set => viewModel.Ready = value;
        }

        /// <summary>
        /// Position is restored first and then the sheet settings, at a point where the list views
        /// and canvases from the markup exist. Both called methods swallow their own exceptions.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                SetWindowPos();
                LoadAndApplySheetSettings();
            }
            catch (Exception ex)
            {
                Common.ShowErrorDialog(ex, null, this);
            }
        }

        internal List<SheetViewType> GetSheetViewTypeList()
        {
            return _sheetViewTypeList;
        }

        internal SheetViewType GetEmptySVType()
        { return _emptySheetViewType; }

        /// <summary>
        /// Opens the context menu of the clicked tool strip button below it.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LoadPopupMenu_Help_Click(object sender, RoutedEventArgs e)
        {
            ToolStripButton tsb = sender as ToolStripButton;
            tsb.ContextMenu.IsEnabled = true;
            tsb.ContextMenu.PlacementTarget = tsb;
            tsb.ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            tsb.ContextMenu.IsOpen = true;
        }

        private void OptionsImageButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenCustomOptionsWindow();
            }
            catch (Exception ex)
            {
                Common.ShowErrorDialog(ex, Languages.Translation.ErrorDuringSettings, this);
            }
        }
        /// <summary>
        /// The sheets are reloaded first so the saved configuration preview and source sheet
        /// selection are applied again to the refreshed lists.
        /// </summary>
        private void RefreshButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                viewModel.RefreshSheets();
                LoadAndApplySheetSettings();

            }
            catch (Exception ex)
            {
                Common.ShowErrorDialog(ex, Languages.Translation.ErrorDuringSettings, this);
            }

        }
        /// <summary>
        /// Both clicked-view fields become null, so the alignment combo handlers do nothing until a
        /// new view is clicked in a preview canvas.
        /// </summary>
        private void ClearStagedSheets_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                _emptySheetSelectedSV = null;
                _sheetSelectedSV = null;
                SheetsListViewSheets.UnselectAll();
                // Both canvases are emptied here, while the view model clears its own sheet lists.
                LoadConfigSheetCanvas.Children.Clear();
                SourceSheetCanvas.Children.Clear();
                viewModel.ClearSheets();
                viewModel.ResetSearchText(true);

            }
            catch (Exception ex)
            {
                Common.ShowErrorDialog(ex, Languages.Translation.ErrorDuringSettings, this);
            }

        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                Common.ShowErrorDialog(ex, Languages.Translation.ErrorDuringClose, this);
            }
        }

        /// <summary>
        /// The Revit task dialog appears only when ClearSheetProgressWarning returns true;
        /// otherwise nothing is shown.
        /// </summary>
        private void ClearStagedSheets_ClearProgress(object sender, RoutedEventArgs e)
        {
            try
            {
                if (viewModel.ClearSheetProgressWarning())
                {
                    TaskDialog.Show(Languages.Translation.StagedSheets, Languages.Translation.ClearStagedSheetProgress);
                }
            }
            catch (Exception ex)
            {
                Common.ShowErrorDialog(ex, Languages.Translation.ErrorLoadingSheetSettings, this);
            }
        }

        /// <summary>
        /// When the warning check returns true, a modal CloseSheetAssistant dialog is shown and
        /// this window is not closed here; otherwise the window closes at once.
        /// </summary>
        private void CloseSheetAssistant_Button_Click(object sender, RoutedEventArgs e)
        {
            if (viewModel.CloseSheetAssistantWarning())
            {
                try
                {
                    new TELBEZO.RET.SheetAssistant.Views.CloseSheetAssistant() { Owner = this }.ShowDialog();
                }
                catch (Exception ex)
                {
                    Common.ShowErrorDialog(ex, Languages.Translation.ErrorCloseSheetAssistant, this);
                }
            }
            else
            {
                Close();
            }
        }

        /// <summary>
        /// A right-click makes the row under the pointer the list's selected item.
        /// </summary>
        private void LoadConfig_ListView_Item_Right_Click(object sender, MouseButtonEventArgs e)
        {
            if (sender is ListViewItem item)
            {
                item.IsSelected = true;
            }
        }

        /// <summary>
        /// This method is used to Select or Deselect an item from the Source Sheet ListView.
        /// If selected, it will set IsSelected to true or deselect it if it is already clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LoadConfig_ListView_Item_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            var lView = sender as ListView;
            var lSelectedItem = lView.SelectedItem as SheetType;
            if (lSelectedItem is not null)
            {
                if (!lSelectedItem.IsSelected)
                {
                    viewModel.selectSheet(lSelectedItem, PageType.Page_LoadConfiguration);
                }
                else
                {
                    viewModel.deselectSheet(lSelectedItem, PageType.Page_LoadConfiguration);
                }
            }

            // Clearing the list selection means the next double-click on the same row is read
            // fresh instead of keeping a stale highlight.
            lView.SelectedItems.Clear();
        }

        private void Target_SheetViews_LV_Item_Right_Click(object sender, MouseButtonEventArgs e)
        {
            if (sender is ListViewItem item)
            {
                item.IsSelected = true;
            }
        }
        /// <summary>
        /// Same toggle as the configuration sheet list, but for sheet views, using selectSheetView
        /// and deselectSheetView on the load configuration page.
        /// </summary>
        private void Target_SheetViews_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            var lView = sender as ListView;
            var lSelectedItem = lView.SelectedItem as SheetViewType;
            if (lSelectedItem is not null)
            {
                if (!lSelectedItem.IsSelected)
                {
                    viewModel.selectSheetView(lSelectedItem, PageType.Page_LoadConfiguration);
                }
                else
                {
                    viewModel.deselectSheetView(lSelectedItem, PageType.Page_LoadConfiguration);
                }
            }
            lView.SelectedItems.Clear();
        }

        /// <summary>
        /// Only rectangles on the configuration preview react; the background rectangle is skipped.
        /// Other rectangle names must contain an underscore, and the part between the first and
        /// second underscore names the view, so A_B_C looks up B.
        /// </summary>
        private void layoutPreview_OnPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.OriginalSource is Rectangle)
            {
                string name = (string)((Rectangle)e.OriginalSource).GetValue(FrameworkElement.NameProperty);
                if (name != "sheetPreviewBackground")
                {
                    PreviewHandler.Instance.DumpPreviousPreview(PreviewType.Preview_LoadConfig);
                    string selectedViewName = name.Split('_')[1];
                    _sheetSelectedSV = PreviewHandler.Instance.GetSheetViewFromPreviousPreview(selectedViewName, PreviewType.Preview_LoadConfig);
                    // Alignment is read from the clicked view before the view model is reloaded,
                    // so reloading cannot change the values given back below.
                    string hAlign = _sheetSelectedSV.HorizontalAlignment();
                    string vAlign = _sheetSelectedSV.VerticalAlignment();
                    viewModel.LoadSheetViewModel(PageType.Page_LoadConfiguration);
                    // This handler compares the view's name from getSVName with the three
                    // translated labels, while the source canvas handler compares its ViewType
                    // text instead.
                    if (_sheetSelectedSV.getSVName() == Languages.Translation.ScheduleText || _sheetSelectedSV.getSVName() == Languages.Translation.DrawingText || _sheetSelectedSV.getSVName() == Languages.Translation.TextText)
                    {
                        viewModel.ToggleCombos(true, PageType.Page_LoadConfiguration);
                    }
                    else
                    {
                        viewModel.ToggleCombos(false, PageType.Page_LoadConfiguration);
                    }
                    // Set after _sheetSelectedSV is assigned, so any alignment combo change that
                    // follows applies to the view that was just clicked.
                    viewModel.HAlignmentSelectedLoadConfig = hAlign;
                    viewModel.VAlignmentSelectedLoadConfig = vAlign;
                }
            }
        }

        /// <summary>
        /// Aligns the last clicked configuration view to the view model's chosen value; the null
        /// check covers the state left by ClearStagedSheets.
        /// </summary>
        private void HAlignmentLCCombo_Changed(object sender, SelectionChangedEventArgs e)
        {

            if (_sheetSelectedSV is not null)
            {
                PreviewHandler.Instance.AlignSheetHorizontaly(viewModel.HAlignmentSelectedLoadConfig, _sheetSelectedSV, LoadConfigSheetCanvas, PreviewType.Preview_LoadConfig);
            }
        }
        private void VAlignmentLCCombo_Changed(object sender, SelectionChangedEventArgs e)
        {
            if (_sheetSelectedSV is not null)
            {
                PreviewHandler.Instance.AlignSheetVertically(viewModel.VAlignmentSelectedLoadConfig, _sheetSelectedSV, LoadConfigSheetCanvas, PreviewType.Preview_LoadConfig);
            }
        }

        /// <summary>
        /// Gives the selected source sheet a BlanchedAlmond background, redraws its preview and
        /// reloads the source page model; the background of a previously selected sheet is not
        /// reset here.
        /// </summary>
        private void Source_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var selectedItem = (sender as ListView).SelectedItem as SheetType;
            if (selectedItem is not null)
            {
                selectedItem.BgColor = System.Windows.Media.Brushes.BlanchedAlmond;
                PreviewHandler.Instance.ResizeAndDraw(selectedItem, SourceSheetCanvas, PreviewType.Preview_Source);
                viewModel.LoadSheetViewModel(PageType.Page_SourceSheets);
            }
        }

        /// <summary>
        /// Same flow as the configuration preview, but for the source canvas; the clicked view is
        /// kept in _emptySheetSelectedSV, which the source alignment combos read.
        /// </summary>
        private void layoutPreviewSource_OnPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.OriginalSource is Rectangle)
            {
                string name = (string)((Rectangle)e.OriginalSource).GetValue(FrameworkElement.NameProperty);
                if (name != "sheetPreviewBackground")
                {
                    PreviewHandler.Instance.DumpPreviousPreview(PreviewType.Preview_Source);
                    string selectedViewName = name.Split('_')[1];
                    _emptySheetSelectedSV = PreviewHandler.Instance.GetSheetViewFromPreviousPreview(selectedViewName, PreviewType.Preview_Source);
                    string hAlign = _emptySheetSelectedSV.HorizontalAlignment();
                    string vAlign = _emptySheetSelectedSV.VerticalAlignment();
                    viewModel.LoadSheetViewModel(PageType.Page_SourceSheets);
                    if (_emptySheetSelectedSV.ViewType.ToString() == Languages.Translation.ScheduleText || _emptySheetSelectedSV.ViewType.ToString() == Languages.Translation.DrawingText || _emptySheetSelectedSV.ViewType.ToString() == Languages.Translation.TextText)
                    {
                        viewModel.ToggleCombos(true, PageType.Page_SourceSheets);
                    }
                    else
                    {
                        viewModel.ToggleCombos(false, PageType.Page_SourceSheets);
                    }
                    viewModel.HAlignmentSelectedSourceSheets = hAlign;
                    viewModel.VAlignmentSelectedSourceSheets = vAlign;
                }
            }
        }

        /// <summary>
        /// Uses the source page's alignment values and canvas; it does nothing after
        /// ClearStagedSheets until a source view is clicked again.
        /// </summary>
        private void HAlignmentSSCombo_Changed(object sender, SelectionChangedEventArgs e)
        {
            if (_emptySheetSelectedSV is not null)
            {
                PreviewHandler.Instance.AlignSheetHorizontaly(viewModel.HAlignmentSelectedSourceSheets, _emptySheetSelectedSV, SourceSheetCanvas, PreviewType.Preview_Source);
            }
        }

        private void VAlignmentSSCombo_Changed(object sender, SelectionChangedEventArgs e)
        {
            if (_emptySheetSelectedSV is not null)
            {
                PreviewHandler.Instance.AlignSheetVertically(viewModel.VAlignmentSelectedSourceSheets, _emptySheetSelectedSV, SourceSheetCanvas, PreviewType.Preview_Source);
            }
        }


        #region ListView Item Selection From Edit Items List


        /// <summary>
        /// The edit list in New Sheets Panel can be selected by a single left click.
        /// This methos will Select the ListView item in which the user has clicked in to edit.
        /// Unselect any previously selected items and then select the new one.
        /// This is done to prevent the user from selecting more than one item to be edited at a time.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChangeName_ItemPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Clearing first and then selecting the clicked row keeps at most one row selected for
            // editing.
            SheetsListViewNewSheets.SelectedItems.Clear();
            if (sender is ListViewItem item)
            {
                item.IsSelected = true;
                SheetsListViewNewSheets.SelectedItem = item;
            }
        }

        /// <summary>
        /// This method is used to Select or Deselect an item from the New Sheet ListView.
        /// If selected, it will set IsSelected to true or deselect it if it is already clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChangeName_ItemRightDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Same double-click toggle as the other lists, on the new sheets page. Afterwards the
            // list is handed to SheetsHandler again and refreshed so the changed flags show.
            var lView = sender as ListView;
            var lSelectedItem = lView.SelectedItem as SheetType;
            if (lSelectedItem is not null)
            {
                if (!lSelectedItem.IsSelected)
                {
                    viewModel.selectSheet(lSelectedItem, PageType.Page_NewSheets);
                }
                else
                {
                    viewModel.deselectSheet(lSelectedItem, PageType.Page_NewSheets);
                }
            }
            lView.SelectedItems.Clear();
            SheetsHandler.Instance.SheetsListViewNewSheets = SheetsListViewNewSheets;
            SheetsListViewNewSheets.Items.Refresh();
        }

        /// <summary>
        /// Single-row selection for the target sheets list, the same as for the new sheets list.
        /// </summary>
        private void ChangeName_ItemPreviewMouseDown_TargetSheets(object sender, MouseButtonEventArgs e)
        {
            SheetsListViewTargetSheets.SelectedItems.Clear();
            if (sender is ListViewItem item)
            {
                item.IsSelected = true;
                SheetsListViewTargetSheets.SelectedItem = item;
            }
        }

        /// <summary>
        /// This method is used to Select or Deselect an item from the Target Sheets ListView.
        /// If selected, it will set IsSelected to true or deselect it if it is already clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChangeName_ItemRightDoubleClick_TargetSheets(object sender, MouseButtonEventArgs e)
        {
            // Toggles the target sheet's flag through the view model, then hands the list to
            // SheetsHandler again and refreshes it.
            var lView = sender as ListView;
            var lSelectedItem = lView.SelectedItem as SheetType;
            if (lSelectedItem is not null)
            {
                if (!lSelectedItem.IsSelected)
                {
                    viewModel.selectSheet(lSelectedItem, PageType.Page_TargetSheets);
                }
                else
                {
                    viewModel.deselectSheet(lSelectedItem, PageType.Page_TargetSheets);
                }
            }
            lView.SelectedItems.Clear();
            SheetsHandler.Instance.SheetsListViewTargetSheets = SheetsListViewTargetSheets;
            SheetsListViewTargetSheets.Items.Refresh();
        }

        /// <summary>
        /// Single-row selection for the target sheet views list.
        /// </summary>
        private void ChangeName_ItemPreviewMouseDown_TargetSheetViews(object sender, MouseButtonEventArgs e)
        {
            SheetsViewsListViewTargetSheets.SelectedItems.Clear();
            if (sender is ListViewItem item)
            {
                item.IsSelected = true;
                SheetsViewsListViewTargetSheets.SelectedItem = item;
            }
        }

        /// <summary>
        /// This method is used to Select or Deselect an item from the Right SheetViews ListView.
        /// If selected, it will set IsSelected to true or deselect it if it is already clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChangeName_ItemRightDoubleClick_TargetSheetViews(object sender, MouseButtonEventArgs e)
        {
            // Toggles a sheet view's flag on the target sheets page; only a refresh follows, as
            // this list is not handed to SheetsHandler here.
            var lView = sender as ListView;
            var lSelectedItem = lView.SelectedItem as SheetViewType;
            if (lSelectedItem is not null)
            {
                if (!lSelectedItem.IsSelected)
                {
                    viewModel.selectSheetView(lSelectedItem, PageType.Page_TargetSheets);
                }
                else
                {
                    viewModel.deselectSheetView(lSelectedItem, PageType.Page_TargetSheets);
                }
            }
            lView.SelectedItems.Clear();
            SheetsViewsListViewTargetSheets.Items.Refresh();
        }
        #endregion

        /// <summary>
        /// The view model marks all views selected, and the loop also sets each displayed item's
        /// flag so the rows agree before the refresh. Every item must be a SheetViewType, or the
        /// cast throws.
        /// </summary>
        private void AllTargetSheet_Click(object sender, RoutedEventArgs e)
        {
            viewModel.SelectAllSheetViews(PageType.Page_TargetSheets);
            foreach (var item in SheetsViewsListViewTargetSheets.Items)
            {
                ((SheetViewType)item).IsSelected = true;
            }
            SheetsViewsListViewTargetSheets.Items.Refresh();
        }
        /// <summary>
        /// Mirror of the select-all handler, clearing every displayed item's flag after the view
        /// model deselects all.
        /// </summary>
        private void NoneTargetSheet_Click(object sender, RoutedEventArgs e)
        {
            viewModel.DeselectAllSheetViews(PageType.Page_TargetSheets);
            foreach (var item in SheetsViewsListViewTargetSheets.Items)
            {
                ((SheetViewType)item).IsSelected = false;
            }
            SheetsViewsListViewTargetSheets.Items.Refresh();
        }
        /// <summary>
        /// Public entry that lets other windows reload the new sheets panel through this window.
        /// </summary>
        public void LoadNewSheetsPanelFromLayoutSelector()
        {
            viewModel.LoadNewSheetsPanel();
        }

        /// <summary>
        /// Tabs are told apart by their translated header text. The page changes and the new sheets
        /// panel reloads only when the chosen tab's page differs from the current one, so
        /// SelectionChanged events that bubble up from lists or combos inside a tab, with the tab
        /// unchanged, cause no reload.
        /// </summary>
        private void MainTabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var tabCntrl = sender as TabControl;
            if (tabCntrl is not null)
            {
                var item = (TabItem)tabCntrl.SelectedItem;
                if (item is not null)
                {
                    if (item.Header.ToString() == Languages.Translation.Sheets && viewModel.GetCurrentPageType() != PageType.Page_LoadConfiguration)
                    {
                        viewModel.ChangeCurrentPage(PageType.Page_LoadConfiguration);
                        viewModel.LoadNewSheetsPanel();
                    }
                    else if (item.Header.ToString() == Languages.Translation.Views && viewModel.GetCurrentPageType() != PageType.Page_TargetSheets)
                    {
                        viewModel.ChangeCurrentPage(PageType.Page_TargetSheets);
                        viewModel.LoadNewSheetsPanel();
                    }
                }
            }
        }
    }
}
