/*
 * Hosts the add-in's main WPF window inside Revit: GetWindow creates or reuses one tracked
 * instance, owned by the Revit main window and driven by a MainViewModel read from its
 * DataContext. On load it restores the saved window bounds, then replays saved sheet settings,
 * handing list views to SheetsHandler and drawing previews on the two canvases through
 * PreviewHandler. Mouse handlers on the sheet lists turn each click into a check or uncheck call
 * on the view model. Clicks on preview rectangles pick the view whose alignment the combo boxes
 * then change. Closing saves bounds and settings unless the window is disabled, and the closed
 * window disposes its view model.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Shapes;
using Autodesk.Revit.UI;
using TELBEZO.RET.SheetAssistant.ViewModels;
using TELBEZO.RET.SheetAssistant.Models;
using TELBEZO.RET.SheetAssistant.Settings;
using TELBEZO.RET.SheetAssistant.Enums;
using TELBEZO.RET.SheetAssistant.Helpers;
using TELBEZO.Wpf.Shared;
using Screen = System.Windows.Forms.Screen;
using Rectangle = System.Windows.Shapes.Rectangle;
using ToolStripButton = TELBEZO.Util.UserControls.WPF.ToolStripButton;

namespace TELBEZO.RET.SheetAssistant.Views
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window, IAddinWindow
    {
        readonly UIApplication RevitUIApp;

        private readonly IList<SheetType> sheetsList;
        private readonly List<SheetViewType> SheetsSheetViewsList;

        private readonly SheetViewType CloneSheetViewType;
        /// <summary>
        /// The view picked by clicking a rectangle on the load configuration preview. The load
        /// configuration alignment handlers act on it only while it is not null, and
        /// PackageSendToRevitButton_Click sets it back to null.
        /// </summary>
        private SheetViewType selectedSheetViewTypeLoadConfig;
        /// <summary>
        /// The view picked by clicking a rectangle on the source sheets preview. It plays the same
        /// role for the source alignment combo boxes and is also set to null by
        /// PackageSendToRevitButton_Click.
        /// </summary>
        private SheetViewType selectedSheetViewTypeSourceSheets;

        #region "Properties"

        /// <summary>
        /// Last created instance of MainWindow
        /// </summary>
        internal static MainWindow Instance { get; private set; }

        #endregion

        #region "New Methods"

        /// <summary>
        /// Builds the window and wires it to its view model. Instance is set first, so code that
        /// reads Instance sees this window even before it has loaded. Every ViewModel access casts
        /// DataContext, so the calls below need a MainViewModel there once InitializeComponent has
        /// run.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        /// <summary>
        /// Create the main window
        /// </summary>
        /// <param name="uiapp"></param>
        public MainWindow(UIApplication uiapp)
        {
            Instance = this;
            InitializeComponent();
            ViewModel.Refresh();
            // PreviewHandler is reached through a shared instance, so assigning MainVM here points
            // the preview code at the view model of the newest window.
            PreviewHandler.Instance.MainVM = ViewModel;
            RevitUIApp = uiapp;

            // Both picked-view fields start as empty SheetViewType objects rather than null, so
            // the alignment combo box handlers pass their null checks even before any rectangle is
            // clicked.
            sheetsList = new List<SheetType>();
            selectedSheetViewTypeLoadConfig = new SheetViewType();
            selectedSheetViewTypeSourceSheets = new SheetViewType();

            // This binding is registered on this window instance, so Help within this window runs
            // this view model's HelpCommand, and the binding goes away with the window.
            this.CommandBindings.Add(new CommandBinding(ApplicationCommands.Help, new ExecutedRoutedEventHandler((source, e) => ViewModel.HelpCommand.Execute(null))));
            // A close requested by the view model goes through the normal Closing path, so the
            // IsEnabled check and the settings save apply to it as well.
            ViewModel.RequestClose += new Action(() => { this.Close(); });
            ViewModel.SendUpdateManagerClose += new Action(() => { });

            // A settings reset reloads and reapplies the sheet settings in this open window rather
            // than closing it.
            ViewModel.SendResetSettingsClose += new Action(() => LoadAndApplySheetSettings());
        }

        /// <summary>
        /// Reuses the tracked window only while it is loaded. A window that was closed, or created
        /// but not yet loaded, is replaced by a new one. The null check on uiapp comes after the
        /// reuse test, so a null argument is accepted while a loaded window exists. The new window
        /// is built from the add-in's stored UiApplication, and uiapp is only used to find the
        /// Revit main window handle.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        /// <summary>
        /// Get an instance of the MainWindow
        /// </summary>
        /// <param name="uiapp"></param>
        /// <returns></returns>
        internal static MainWindow GetWindow(UIApplication uiapp)
        {
            //return the instance of the window if it's already opened
            if (Instance != null && Instance.IsLoaded)
                return Instance;

            if (uiapp == null)
                throw new ArgumentNullException("The source UIApplication is null");

            //create a new instance of the window
            var window = new MainWindow(App.AddIn.RevitEnvironment.UiApplication);
            //set the window title
            window.Title = App.AddIn.Environment.ApplicationDisplayName;

            // RevitWindowHandle supplies the native handle of the Revit main window for the owner
            // link set below.
            var apiWindowHandle = new TELBEZO.Revit.Shared.RevitWindowHandle(uiapp);

            // Attach the WPF window to the Revit main window. 
            var windowInteropHelper = new WindowInteropHelper(window)
            {
                Owner = apiWindowHandle.Handle
            };
            // Setting Owner through WindowInteropHelper makes this WPF window a Win32 owned window
            // of Revit, so it stays above Revit and minimizes with it. The window is returned
            // unshown, and the caller has to display it.
            return window;
        }

        /// <summary>
        /// Applies saved bounds only when RememberLastWindowSizeAndPosition is set; otherwise the
        /// window goes to 200,200 and keeps its XAML size. Any exception from the settings or
        /// screen queries is swallowed here. A bad stored value therefore leaves the window where
        /// WPF placed it, and the Loaded handler still goes on to apply the sheet settings.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        /// <summary>
        /// Position window according to last settings
        /// </summary>
        private void PositionAndSizeWindow()
        {
            try
            {
                if (UserSettings.Default.RememberLastWindowSizeAndPosition)
                {
                    var screenCount = Screen.AllScreens.Length;
                    // The off-screen test uses the bounds of all attached monitors together, so a
                    // large or negative Left stays valid while a monitor is there.
                    if (screenCount > 0)
                    {
                        // Example: with one 1920-wide monitor, a stored Left of 2500, or Left
                        // -900 with Width 800 (sum -100), places the window off screen, so it is
                        // reset to 200,200 and the stored size is skipped.
                        if (UserSettings.Default.Left > System.Windows.Forms.SystemInformation.VirtualScreen.Right || (UserSettings.Default.Left + UserSettings.Default.Width) < System.Windows.Forms.SystemInformation.VirtualScreen.Left)
                        {
                            //the user has changed mon set ups, reset the window
                            Left = 200;
                            Top = 200;
                            // Returning here skips both the position and the size restore, so the
                            // reset window keeps its XAML size.
                            return;
                        }
                    }

                    // A stored position of 0,0 counts as no saved position, and the default
                    // placement stays. Only both being zero skips the restore, so Left 0 with Top
                    // 300 is still applied.
                    if (!(UserSettings.Default.Left == 0 && UserSettings.Default.Top == 0))
                    {
                        Left = UserSettings.Default.Left;
                        Top = UserSettings.Default.Top;
                    }

                    // Size follows the same rule: 0 by 0 means no saved size, and only both
                    // dimensions being zero skips the restore.
                    if (!(UserSettings.Default.Width == 0 && UserSettings.Default.Height == 0))
                    {
                        Width = UserSettings.Default.Width;
                        Height = UserSettings.Default.Height;
                    }
                }
                else
                {
                    // Without the remember option only the position is set; the size stays as
                    // defined in XAML.
                    Left = 200;
                    Top = 200;
                }
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Replays saved settings into the controls. It hands the target and new sheet list views
        /// to SheetsHandler, redraws the title block preview when a configuration file name is
        /// stored, and reselects the saved source sheet. It runs on load, after Preview_Click, and
        /// when the view model reports a settings reset. Any exception ends the remaining steps
        /// without a message, so a failure while drawing the title block preview also leaves the
        /// saved source sheet unselected.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        /// <summary>
        /// Load and Apply sheet settings
        /// </summary>
        public void LoadAndApplySheetSettings()
        {
            try
            {
                ViewModel.LoadSearchTextPublic2();
                // SheetsHandler is given the live ListView controls again on every call, and each
                // list is refreshed so its rows redraw from the current items.
                SheetsHandler.Instance.SheetsListViewTargetSheets = SheetsListViewTargetSheets;
                this.SheetsListViewTargetSheets.Items.Refresh();
                this.SheetsViewsListViewTargetSheets.Items.Refresh();

                SheetsHandler.Instance.SheetsListViewNewSheets = SheetsListViewNewSheets;
                this.SheetsListViewNewSheets.Items.Refresh();

                string selectedTitleblockName = UserSettings.Default.LoadConfigFileName;

                // An empty configuration file name means nothing is redrawn on the load
                // configuration canvas, and whatever it shows stays.
                if (selectedTitleblockName.Length > 0)
                {
                    // Clearing the cached title blocks makes DisplayViewportLoopsFromFile reload them from the
                    // model instead of drawing stale families.
                    RevitService.AllTitleblocksProperty = null;
                    PreviewHandler.Instance.DisplayViewportLoopsFromFile(selectedTitleblockName, LoadConfigSheetCanvas, true);
                }

                // The saved source sheet ID is looked up on the source sheets page. An empty ID,
                // or an ID with no matching sheet, leaves the source selection and the source
                // canvas unchanged.
                if (UserSettings.Default.SelectedSourceSheetID.Length > 0)
                {
                    SheetType sSettings =
                        ViewModel.GetSheetType(UserSettings.Default.SelectedSourceSheetID, PageType.Page_SourceSheets);

                    if (sSettings != null)
                    {
                        ViewModel.SelectedSourceSheetType = sSettings;

                        // Setting SelectedItem can raise the list view's SelectionChanged event,
                        // which highlights the sheet and draws its preview as well, before the
                        // explicit draw below.
                        this.SheetsListViewSheets.SelectedItem = ViewModel.SelectedSourceSheetType;
                        this.SheetsListViewSheets.Items.Refresh();

                        RevitService.SelectedFamilySourceFileName = null;
                        PreviewHandler.Instance.DisplayViewportLoops(ViewModel.SelectedSourceSheetType, SourceSheetCanvas, PreviewType.Preview_Source);
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Entry point for other classes: it only asks the view model to select the new sheets from
        /// its table.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        /// <summary>
        /// Add Newly Created Sheets To NewSheets Panel
        /// </summary>
        public void AddNewlyCreatedSheetsToNewSheetsPanel()
        {
            ViewModel.SelectNewSheetsFromTable();
        }

        /// <summary>
        /// Window bounds are copied only in the Normal state, so closing while maximized or
        /// minimized keeps the last normal bounds already stored. Errors are swallowed so that
        /// saving can never stop the window from closing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        /// <summary>
        /// Save Position and Window Size Also StartUp Mode
        /// </summary>
        private void SavePositionAndWindowSizeAlsoStartUpMode()
        {
            try
            {
                if (WindowState == WindowState.Normal)
                {
                    UserSettings.Default.Left = Left;
                    UserSettings.Default.Top = Top;
                    UserSettings.Default.Width = Width;
                    UserSettings.Default.Height = Height;
                }

                UserSettings.Default.Save(); //always save work space settings regardless of the the "RememberLastWindowSizeAndPosition"
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Shows the options dialog modally, owned by this window, and returns only after the
        /// dialog closes. Failures are reported with the options error text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        /// <summary>
        /// Open Options
        /// </summary>
        private void OpenOptions()
        {
            try
            {
                OptionsWindow optionsDialog = new OptionsWindow { Owner = this };
                optionsDialog.ShowDialog();
            }
            catch (Exception exception)
            {
                Common.RaiseException(exception, Properties.Resources.OPTIONS_WINDOW_ERROR, this);
            }
        }

        /// <summary>
        /// Same modal pattern as OpenOptions. The layout selector also receives this window through
        /// its constructor, which the other two dialogs here do not.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        /// <summary>
        /// Open Layout Selector
        /// </summary>
        private void OpenLayoutSelector()
        {
            try
            {
                LayoutSelector layoutSelectorDialog = new LayoutSelector(this) { Owner = this };
                layoutSelectorDialog.ShowDialog();
            }
            catch (Exception exception)
            {
                Common.RaiseException(exception, Properties.Resources.LAYOUT_SELECTOR_WINDOW_ERROR, this);
            }
        }

        /// <summary>
        /// Same modal pattern for the save configuration dialog, with its own error text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        /// <summary>
        /// Open Save Configuration
        /// </summary>
        private void OpenSaveConfiguration()
        {
            try
            {
                Views.SaveConfiguration saveConfigurationDialog = new Views.SaveConfiguration { Owner = this };
                saveConfigurationDialog.ShowDialog();
            }
            catch (Exception exception)
            {
                Common.RaiseException(exception, Properties.Resources.SAVE_CONFIGURATION_ERROR, this);
            }
        }

        #endregion

        #region "Recent Methods"

        /// <summary>
        /// Write-only: the value is forwarded to the view model and nothing is stored on the
        /// window.
        /// </summary>
        public bool Ready { set => ViewModel.Ready = value; }

        /// <summary>
        /// Casts DataContext on every access. A DataContext that is not a MainViewModel makes each
        /// use throw InvalidCastException, and a null one makes each member call throw
        /// NullReferenceException.
        /// </summary>
        private MainViewModel ViewModel => (MainViewModel)this.DataContext;

        /// <summary>
        /// Runs once the window has loaded. The bounds are restored first, then the saved sheet
        /// settings are applied. An exception escaping either step is reported with the main window
        /// error text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        /// <summary>
        /// MainWindow_Loaded, Loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                PositionAndSizeWindow();
                LoadAndApplySheetSettings();
            }
            catch (Exception exception)
            {
                Common.RaiseException(exception, Properties.Resources.MAIN_WINDOW_ERROR, this);
            }
        }

        /// <summary>
        /// While the window is disabled the close is cancelled and nothing is saved, so the window
        /// stays open until it is enabled again. This covers every close path here, including
        /// RequestClose, CloseButton_Click and ToMenuDraftingHyperlinkManagement_Click.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        /// <summary>
        /// MainWindow_Closing, Closing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (IsEnabled)
                {
                    SavePositionAndWindowSizeAlsoStartUpMode();
                }
                else
                {
                    e.Cancel = true;
                }
            }
            catch (Exception exception)
            {
                Common.RaiseException(exception, Properties.Resources.MAIN_WINDOW_ERROR, this);
            }
        }

        /// <summary>
        /// Runs only after a close that Closing did not cancel. Errors from disposing the view
        /// model are ignored, so closing always completes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        /// <summary>
        /// MainWindow_Closed, Closed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainWindow_Closed(object sender, EventArgs e)
        {
            try
            {
                // This is  to make sure the processes would stop
                ViewModel.Dispose();
            }
            catch
            {
                // ignored
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        /// <summary>
        /// Return the sheet views list
        /// </summary>
        internal List<SheetViewType> ReturnSheetViewsList()
        {
            return this.SheetsSheetViewsList;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        /// <summary>
        /// Return the cloned sheet view type
        /// </summary>
        internal SheetViewType ReturnSheetViewTypeClone()
        {
            return this.CloneSheetViewType;
        }

        /// <summary>
        /// Opens the button's context menu as a drop-down below the button. The sender must be a
        /// ToolStripButton that has a ContextMenu.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        /// <summary>
        /// CreateSheets_Click, Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CreateSheets_Click(object sender, RoutedEventArgs e)
        {
            ToolStripButton togButton = sender as ToolStripButton;

            // use the menu for a drop down menu because the tagbutton doesn't allow context menus
            // set placement target to the togglebutton so the menu pops up in the correct place
            togButton.ContextMenu.IsEnabled = true;
            togButton.ContextMenu.PlacementTarget = togButton;
            togButton.ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            // flip the isOpen property to show the menu
            togButton.ContextMenu.IsOpen = true;
        }

        /// <summary>
        /// Opens the options dialog. OpenOptions already reports its own errors, so this catch only
        /// sees failures outside that call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RevitReferencingLinkPlacingLinkingToolStripMenuEngineeringLinks_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenOptions();
            }
            catch (Exception exception)
            {
                Common.RaiseException(exception, Properties.Resources.OPTIONS_WINDOW_ERROR, this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        /// <summary>
        /// Open the layout selector
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CreateNewConfigurationTsmLayoutSelector_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenLayoutSelector();
            }
            catch (Exception exception)
            {
                Common.RaiseException(exception, Properties.Resources.LAYOUT_SELECTOR_WINDOW_ERROR, this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        /// <summary>
        /// Open the save configuration dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CreateNewSaveConfigurationTsmLayoutSelector_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenSaveConfiguration();
            }
            catch (Exception exception)
            {
                Common.RaiseException(exception, Properties.Resources.SAVE_CONFIGURATION_ERROR, this);
            }
        }

        /// <summary>
        /// Applies the drop through the view model with no argument, then runs
        /// LoadAndApplySheetSettings again so the list views and both previews are refreshed
        /// afterward.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        /// <summary>
        /// Preview_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Preview_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ViewModel.OnApplyDropClick(null);
                LoadAndApplySheetSettings();
            }
            catch (Exception exception)
            {
                Common.RaiseException(exception, Properties.Resources.MAIN_WINDOW_ERROR, this);
            }
        }

        /// <summary>
        /// Resets both preview pages. Setting the picked views to null turns the alignment combo
        /// box handlers into no-ops until a rectangle is clicked again. The source list selection
        /// and both canvases are cleared, then the view model resets the load configuration and
        /// clears the selected flags.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        /// <summary>
        /// PackageSendToRevitButton_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PackageSendToRevitButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.selectedSheetViewTypeSourceSheets = null;
                this.selectedSheetViewTypeLoadConfig = null;
                this.SheetsListViewSheets.UnselectAll();
                this.LoadConfigSheetCanvas.Children.Clear();
                this.SourceSheetCanvas.Children.Clear();
                ViewModel.ResetLoadConfiguration();
                ViewModel.ClearSheetSelectedStatus(true);
            }
            catch (Exception exception)
            {
                Common.RaiseException(exception, Properties.Resources.PACKAGE_SEND_TO_REVIT_ERROR, this);
            }
        }

        /// <summary>
        /// Only closes the window, so the Closing check and the settings save still apply.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        /// <summary>
        /// ToMenuDraftingHyperlinkManagement_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToMenuDraftingHyperlinkManagement_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception exception)
            {
                Common.RaiseException(exception, Properties.Resources.MAIN_WINDOW_ERROR, this);
            }
        }

        /// <summary>
        /// Shows a Revit task dialog only when the view model finds duplicate unplaced views; when
        /// none are found, nothing is shown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Validate_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (ViewModel.HasDuplicateUnplacedViews())
                {
                    TaskDialog.Show("Sheet Assistant", "Some sheets have validation issues.");
                }
            }
            catch (Exception exception)
            {
                Common.RaiseException(exception, Properties.Resources.MAIN_WINDOW_ERROR, this);
            }
        }

        /// <summary>
        /// When SaveSelection returns true, the window stays open and the close dialog is shown
        /// modally instead. When it returns false, the window closes at once. SaveSelection is
        /// called outside the try block, so an exception from it is not reported here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            if (ViewModel.SaveSelection())
            {
                try
                {
                    var closeDialog = new Views.CloseSheetAssistant { Owner = this };
                    closeDialog.ShowDialog();
                }
                catch (Exception exception)
                {
                    Common.RaiseException(exception, Properties.Resources.PACKAGE_SEND_TO_REVIT_ERROR, this);
                }
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// Selects the pressed row before the mouse-up handler reads SelectedItem. Senders that are
        /// not a ListViewItem are ignored.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SheetsListViewSheets_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            ListViewItem item = sender as ListViewItem;
            if (item != null)
            {
                item.IsSelected = true;
            }
        }

        /// <summary>
        /// Each click toggles the sheet's own IsSelected flag through the view model. For example,
        /// a sheet with IsSelected false goes to HandleSheetItemCheck, and the next click on it
        /// goes to HandleSheetItemUnCheck.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SheetsListViewSheets_MouseUp(object sender, MouseButtonEventArgs e)
        {
            ListView listView = sender as ListView;
            var selectedItem = listView.SelectedItem as SheetType;

            if (selectedItem != null)
            {
                if (!selectedItem.IsSelected)
                {
                    // This list uses Page_LoadConfiguration, the page that
                    // MainTabControl_SelectionChanged sets for the Source Sheets tab.
                    ViewModel.HandleSheetItemCheck(selectedItem, PageType.Page_LoadConfiguration);
                }
                else
                {
                    ViewModel.HandleSheetItemUnCheck(selectedItem, PageType.Page_LoadConfiguration);
                }
            }

            // Clearing the selection raises SelectionChanged with no selected item, which the
            // selection handler ignores. It also lets the next press on the same row select it
            // again, so the ListView selection only lives between press and release.
            listView.SelectedItems.Clear();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SheetsViewsListViewSheets_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            ListViewItem item = sender as ListViewItem;
            if (item != null)
            {
                item.IsSelected = true;
            }
        }

        /// <summary>
        /// Same toggle as the sheets list, for SheetViewType rows, through the view model's Pri
        /// check and uncheck calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SheetsViewsListViewSheets_MouseUp(object sender, MouseButtonEventArgs e)
        {
            ListView listView = sender as ListView;
            var selectedItem = listView.SelectedItem as SheetViewType;

            if (selectedItem != null)
            {
                if (!selectedItem.IsSelected)
                {
                    ViewModel.HandleSheetViewItemCheckPri(selectedItem, PageType.Page_LoadConfiguration);
                }
                else
                {
                    ViewModel.HandleSheetViewItemUnCheckPri(selectedItem, PageType.Page_LoadConfiguration);
                }
            }

            listView.SelectedItems.Clear();
        }

        /// <summary>
        /// Only clicks whose original source is a Rectangle count, so clicks on empty canvas or
        /// other shapes keep the current pick. The rectangle named SelectedSheetRectangle is
        /// skipped. Any other rectangle name is split on underscores and its second part is used as
        /// the key; for example, a name a_b_c gives b.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LoadConfigSheetCanvas_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.OriginalSource is Rectangle)
            {
                var rectSender = (Rectangle)e.OriginalSource;
                var selectedSheetName = (string)rectSender.GetValue(NameProperty);
                if (selectedSheetName != "SelectedSheetRectangle")
                {
                    // Highlights on the load configuration preview are reverted before the new
                    // pick is looked up.
                    PreviewHandler.Instance.RevertHighlightedRectangles(PreviewType.Preview_LoadConfig);

                    string[] nameSplit = selectedSheetName.Split('_');
                    string preColName = nameSplit[1];

                    // The returned view becomes the target of both alignment combo boxes on this
                    // page until another rectangle is clicked or the page is reset.
                    selectedSheetViewTypeLoadConfig = PreviewHandler.Instance.IndexBasedRevertHighlightedRectangle(preColName, PreviewType.Preview_LoadConfig);

                    string horAlign = selectedSheetViewTypeLoadConfig.HorizontalAlignment;
                    string verAlign = selectedSheetViewTypeLoadConfig.VerticalAlignment;

                    ViewModel.DisableRecentTabsSelectionsOfUnrelatedTabPages(PageType.Page_LoadConfiguration);

                    // The alignment combo boxes are enabled only for the Undefined,
                    // CustomSourceSheets and AssemblySourceSheets view types. Any other type
                    // disables them but still loads its current alignments below.
                    if (selectedSheetViewTypeLoadConfig.ViewTypeString == "Undefined" || selectedSheetViewTypeLoadConfig.ViewTypeString == "CustomSourceSheets" || selectedSheetViewTypeLoadConfig.ViewTypeString == "AssemblySourceSheets")
                    {
                        ViewModel.EnableAlignmentComboBoxes(true, PageType.Page_LoadConfiguration);
                    }
                    else
                    {
                        ViewModel.EnableAlignmentComboBoxes(false, PageType.Page_LoadConfiguration);
                    }

                    // The view is stored before the alignment values are set, so any alignment
                    // change these assignments lead to is applied to the newly picked view.
                    ViewModel.HAlignmentSelectedLoadConfig = horAlign;
                    ViewModel.VAlignmentSelectedLoadConfig = verAlign;
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LoadConfigHorizontalComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Reads the new value from the view model property rather than from the event
            // arguments, so it depends on that property already holding the new choice when this
            // event fires.
            if (selectedSheetViewTypeLoadConfig != null)
            {
                // The horizontal alignment drives ChangeHorizontalAlignment and the vertical one
                // ChangeVerticalAlignment, the same pairing as in the source sheets handlers.
                PreviewHandler.Instance.ChangeHorizontalAlignment(ViewModel.HAlignmentSelectedLoadConfig, selectedSheetViewTypeLoadConfig, this.LoadConfigSheetCanvas, PreviewType.Preview_LoadConfig);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LoadConfigVerticalComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (selectedSheetViewTypeLoadConfig != null)
            {
                PreviewHandler.Instance.ChangeVerticalAlignment(ViewModel.VAlignmentSelectedLoadConfig, selectedSheetViewTypeLoadConfig, this.LoadConfigSheetCanvas, PreviewType.Preview_LoadConfig);
            }
        }

        /// <summary>
        /// Highlights the newly selected sheet, draws its viewports on the source canvas and asks
        /// the view model to clear the source page controls. A cleared selection, such as the one
        /// made by the mouse-up handler, gives a null item and does nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SheetsListViewSheets_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ListView listView = sender as ListView;
            var selectedItem = listView.SelectedItem as SheetType;

            if (selectedItem != null)
            {
                // highlight the selected sheet
                selectedItem.BgColor = System.Windows.Media.Brushes.BlanchedAlmond;
                PreviewHandler.Instance.DisplayViewportLoops(selectedItem, this.SourceSheetCanvas, PreviewType.Preview_Source);
                ViewModel.ClearControlPri2(PageType.Page_SourceSheets);
            }
        }

        /// <summary>
        /// Same flow as the load configuration canvas, but the view is found with
        /// ActivateHighlightedByIDView, and its type is compared through ViewType.ToString()
        /// instead of ViewTypeString.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SourceSheetCanvas_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.OriginalSource is Rectangle)
            {
                var rectSender = (Rectangle)e.OriginalSource;
                var selectedSheetName = (string)rectSender.GetValue(NameProperty);
                if (selectedSheetName != "SelectedSheetRectangle")
                {
                    PreviewHandler.Instance.RevertHighlightedRectangles(PreviewType.Preview_Source);

                    string[] nameSplit = selectedSheetName.Split('_');
                    string preColName = nameSplit[1];

                    selectedSheetViewTypeSourceSheets = PreviewHandler.Instance.ActivateHighlightedByIDView(preColName, PreviewType.Preview_Source);

                    string horAlign = selectedSheetViewTypeSourceSheets.HorizontalAlignment;
                    string verAlign = selectedSheetViewTypeSourceSheets.VerticalAlignment;

                    ViewModel.DisableRecentTabsSelectionsOfUnrelatedTabPages(PageType.Page_SourceSheets);

                    if (selectedSheetViewTypeSourceSheets.ViewType.ToString() == "Undefined" || selectedSheetViewTypeSourceSheets.ViewType.ToString() == "CustomSourceSheets" || selectedSheetViewTypeSourceSheets.ViewType.ToString() == "AssemblySourceSheets")
                    {
                        ViewModel.EnableAlignmentComboBoxes(true, PageType.Page_SourceSheets);
                    }
                    else
                    {
                        ViewModel.EnableAlignmentComboBoxes(false, PageType.Page_SourceSheets);
                    }

                    ViewModel.HAlignmentSelectedSourceSheets = horAlign;
                    ViewModel.VAlignmentSelectedSourceSheets = verAlign;
                }
            }
        }

        /// <summary>
        /// Applies the horizontal choice to the picked source view and redraws it on the source
        /// canvas; it is skipped while no view is picked.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SourceHorizontalComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (selectedSheetViewTypeSourceSheets != null)
            {
                PreviewHandler.Instance.ChangeHorizontalAlignment(ViewModel.HAlignmentSelectedSourceSheets, selectedSheetViewTypeSourceSheets, this.SourceSheetCanvas, PreviewType.Preview_Source);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SourceVerticalComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (selectedSheetViewTypeSourceSheets != null)
            {
                PreviewHandler.Instance.ChangeVerticalAlignment(ViewModel.VAlignmentSelectedSourceSheets, selectedSheetViewTypeSourceSheets, this.SourceSheetCanvas, PreviewType.Preview_Source);
            }
        }

        /// <summary>
        /// Clears the selection first, so only the pressed row is selected when the mouse-up
        /// handler reads it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SheetsListViewNewSheets_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            SheetsListViewNewSheets.SelectedItems.Clear();

            ListViewItem item = sender as ListViewItem;
            if (item != null)
            {
                item.IsSelected = true;
                SheetsListViewNewSheets.SelectedItem = item;
            }
        }

        /// <summary>
        /// Same toggle as the source list, on the new sheets page. Afterward the list view is
        /// handed to SheetsHandler again and refreshed, so the rows show the changed flags.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SheetsListViewNewSheets_MouseUp(object sender, MouseButtonEventArgs e)
        {
            ListView listView = sender as ListView;
            var selectedItem = listView.SelectedItem as SheetType;

            if (selectedItem != null)
            {
                if (!selectedItem.IsSelected)
                {
                    ViewModel.HandleSheetItemCheck(selectedItem, PageType.Page_NewSheets);
                }
                else
                {
                    ViewModel.HandleSheetItemUnCheck(selectedItem, PageType.Page_NewSheets);
                }
            }

            listView.SelectedItems.Clear();

            SheetsHandler.Instance.SheetsListViewNewSheets = SheetsListViewNewSheets;
            this.SheetsListViewNewSheets.Items.Refresh();
        }

        /// <summary>
        /// Same single-row press handling as the new sheets list, for the target sheets list.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SheetsListViewTargetSheets_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            SheetsListViewTargetSheets.SelectedItems.Clear();

            ListViewItem item = sender as ListViewItem;
            if (item != null)
            {
                item.IsSelected = true;
                SheetsListViewTargetSheets.SelectedItem = item;
            }
        }

        /// <summary>
        /// Same toggle on the target sheets page, followed by the same hand-off to SheetsHandler
        /// and refresh.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SheetsListViewTargetSheets_MouseUp(object sender, MouseButtonEventArgs e)
        {
            ListView listView = sender as ListView;
            var selectedItem = listView.SelectedItem as SheetType;

            if (selectedItem != null)
            {
                if (!selectedItem.IsSelected)
                {
                    ViewModel.HandleSheetItemCheck(selectedItem, PageType.Page_TargetSheets);
                }
                else
                {
                    ViewModel.HandleSheetItemUnCheck(selectedItem, PageType.Page_TargetSheets);
                }
            }

            listView.SelectedItems.Clear();

            SheetsHandler.Instance.SheetsListViewTargetSheets = SheetsListViewTargetSheets;
            this.SheetsListViewTargetSheets.Items.Refresh();
        }

        /// <summary>
        /// Same single-row press handling, for the target sheet views list.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SheetsViewsListViewTargetSheets_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            SheetsViewsListViewTargetSheets.SelectedItems.Clear();

            ListViewItem item = sender as ListViewItem;
            if (item != null)
            {
                item.IsSelected = true;
                SheetsViewsListViewTargetSheets.SelectedItem = item;
            }
        }

        /// <summary>
        /// Toggles a sheet view through the Pri check and uncheck calls on the target sheets page,
        /// then refreshes the rows without handing the list to SheetsHandler.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SheetsViewsListViewTargetSheets_MouseUp(object sender, MouseButtonEventArgs e)
        {
            ListView listView = sender as ListView;
            var selectedItem = listView.SelectedItem as SheetViewType;

            if (selectedItem != null)
            {
                if (!selectedItem.IsSelected)
                {
                    ViewModel.HandleSheetViewItemCheckPri(selectedItem, PageType.Page_TargetSheets);
                }
                else
                {
                    ViewModel.HandleSheetViewItemUnCheckPri(selectedItem, PageType.Page_TargetSheets);
                }
            }

            listView.SelectedItems.Clear();

            this.SheetsViewsListViewTargetSheets.Items.Refresh();
        }

        /// <summary>
        /// Sets both the SheetsHandler state for the target page and each row's own IsSelected
        /// flag, then refreshes so the rows redraw. Every item in the list must be a SheetViewType.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void TargetSheetsSelectAll_Click(object sender, RoutedEventArgs e)
        {
            SheetsHandler.Instance.SelectAllSheetViews(PageType.Page_TargetSheets);
            foreach (var item in SheetsViewsListViewTargetSheets.Items)
            {
                var castItem = item as SheetViewType;
                castItem.IsSelected = true;
            }

            this.SheetsViewsListViewTargetSheets.Items.Refresh();
        }

        /// <summary>
        /// Mirror of select all: clears the handler selection and each row's flag, then refreshes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void TargetSheetsDeSelectAll_Click(object sender, RoutedEventArgs e)
        {
            SheetsHandler.Instance.ClearSheetViewSelection(PageType.Page_TargetSheets);
            foreach (var item in SheetsViewsListViewTargetSheets.Items)
            {
                var castItem = item as SheetViewType;
                castItem.IsSelected = false;
            }

            this.SheetsViewsListViewTargetSheets.Items.Refresh();
        }

        /// <summary>
        /// Public entry point that reloads the new sheet types through the view model, with no
        /// argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void LoadNewSheetsPanelFromLayoutSelector()
        {
            ViewModel.GetNewSheetTypes(null);
        }

        /// <summary>
        /// Only the Source Sheets and Target Sheets headers change the page, and Source Sheets maps
        /// to Page_LoadConfiguration. The page check prevents a reload when the tab is reselected,
        /// or when SelectionChanged bubbles up from a list view or combo box inside the tab, since
        /// that routed event reaches this handler too. Any other header leaves PageNumber
        /// unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MainTabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            TabControl castSender = sender as TabControl;
            if (castSender != null)
            {
                TabItem myItem = (TabItem)castSender.SelectedItem;
                if (myItem != null)
                {
                    // Headers are compared as text, so renaming a tab header in XAML stops its
                    // page switch.
                    if ((myItem.Header.ToString() == "Source Sheets") && (ViewModel.PageNumber != PageType.Page_LoadConfiguration))
                    {
                        ViewModel.PageNumber = PageType.Page_LoadConfiguration;
                        ViewModel.GetNewSheetTypes(null);
                    }
                    else if ((myItem.Header.ToString() == "Target Sheets") && (ViewModel.PageNumber != PageType.Page_TargetSheets))
                    {
                        ViewModel.PageNumber = PageType.Page_TargetSheets;
                        ViewModel.GetNewSheetTypes(null);
                    }
                }
            }             
        }
        #endregion
    }
}
