/*
 * Code-behind for a four-tab wizard window (tab indexes 0 to 3) whose state lives in a
 * ViewModelMain held as the DataContext. On load it layers saved settings into the view model,
 * restores the window's position, and reads the drawing databases, including xrefs, from the
 * AutoCAD document. tabControl_SelectionChanged lets the user move only one tab at a time and runs
 * the work for the tab being left: refreshing settings, layouts and data columns, and saving sort
 * order. Extracted-data columns are built at run time and tagged through ColumnTagProperty so
 * later calls can find and remove them. Nested grids in row details are found by walking realized
 * rows, then lined up with dgSort's column order or the outer grid's sort. Settings are saved when
 * the window is closing, and the view model is disposed once it has closed.
 */
using System;
using System.Xml.Serialization;
using System.Windows;
using TELBEZO.Util.LoggingTools;
using System.Windows.Controls;
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.AutoCAD.Storage2020;
using Autodesk.AutoCAD.ApplicationServices;
using SpreadsheetGear;
using System.Linq;
using System.Collections.ObjectModel;
using System.ComponentModel;
using TELBEZO.Wpf.Shared.Views.UserControls;
using TELBEZO.Wpf.Shared;
using System.Windows.Input;
using TELBEZO.Accounts.Shared;
using TELBEZO.Util.DebugTools;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Data;

namespace TELBEZO.CIM.DataWizard
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window, IAutoCADAddinWindow
    {
        /// <summary>
        /// Set by the constructor, so it always refers to the most recently built window; the
        /// Instance property reads and replaces this same field.
        /// </summary>
        private static MainWindow _mainWindow;
        private readonly Document _acDoc;
        public Document Document { get { return _acDoc; } }
        /// <summary>
        /// Tab index last accepted by tabControl_SelectionChanged; it starts at 0 and is compared
        /// with the new selection to decide which step-out work to run.
        /// </summary>
        private int _tabIndex;
        /// <summary>
        /// Stays false until the first render, so tab selection changes raised while the window is
        /// still being built are ignored.
        /// </summary>
        private bool _inContentRendered;
        /// <summary>
        /// Write-only; the value is passed straight to the Ready property of the view model in
        /// DataContext.
        /// </summary>
        public bool Ready { set { (DataContext as ViewModelMain).Ready = value; } }

        internal static MainWindow Instance
        {
            get { return _mainWindow; }
            set { _mainWindow = value; }
        }

        /// <summary>
        /// Every handler reaches the view model through this cast of DataContext; nothing else
        /// holds a second reference to it.
        /// </summary>
        private ViewModelMain ViewModel
        {
            get { return (ViewModelMain)DataContext; }
        }

        #region Constructor

        /// <summary>
        /// Setting the flag after the base call turns on the tab navigation rules only once content
        /// has been shown.
        /// </summary>
        protected override void OnContentRendered(EventArgs e)
        {
            base.OnContentRendered(e);
            _inContentRendered = true;
        }

        /// <summary>
        /// The view model is reached through DataContext, so Initialize is called only after
        /// InitializeComponent has built the XAML content; Document stays null until the assignment
        /// below it.
        /// </summary>
        public MainWindow(Document document)
        {
            _mainWindow = this;
            InitializeComponent();
            ViewModel.Initialize();

            _acDoc = document;
            // This binding is registered on this instance, so Help within this window calls this
            // handler and the binding goes away with the window.
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Help, Help));
        }

        #endregion

        #region Load / SaveSettings

        /// <summary>
        /// Load settings not directly bound for this Form
        /// </summary>
        /// <remarks>this is best done in the Loaded handler as they almost certainly depend on VM properties</remarks>
        private void LoadSettings()
        {
            // Settings are layered: last-used registry settings, or user settings when none are
            // stored, are loaded first, and hive settings are loaded on top so they override both.
            try
            {
                // load last used settings to the VM
                // if the last used settings are empty load the user settings
                ViewModel.LoadSettings(DataWizard.GetSettings(DataWizard.Registry.Key) ?? UserSettings.CurrentUserSettings.DataWizardSettings);

                // load HIVE settings to clobber the last used or user settings
                DataWizardSettings settingsHive = DataWizard.GetSettings(DataWizard.Registry.HiveKey);
                // A null hive result means no hive settings exist, and the values loaded above are
                // kept.
                if(settingsHive != null)
                {
                    ViewModel.LoadSettings(settingsHive);
                    DataWizard.UnlockSettings(DataWizard.Registry.HiveKey);
                }

                // Attempt to position window based on last closed window
                if (UserSettings.CurrentUserSettings.RememberLastWindowSizeAndPosition)
                {
                    // Only on a single-monitor setup is the saved position checked against the
                    // primary screen; with several monitors it is restored as saved.
                    if (System.Windows.Forms.Screen.AllScreens.Length == 1 && System.Windows.Forms.Screen.PrimaryScreen != null)
                    {
                        // The window counts as off screen when its left edge is past the
                        // working-area width, or its right edge (left plus width) is below 0; for
                        // example, Left 2500 on a 1920-wide screen gives position 200,200.
                        if (UserSettings.CurrentUserSettings.MainWindowLeft > System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width ||
                            UserSettings.CurrentUserSettings.MainWindowLeft + UserSettings.CurrentUserSettings.MainWindowWidth < 0)
                        {
                            // give some padding so that window does not appear off screen
                            this.Left = 200;
                            this.Top = 200;
                            // Returning here also skips restoring the saved width and height, so
                            // the window keeps its default size.
                            return;
                        }
                    }
                    // load last used back to window
                    if (UserSettings.CurrentUserSettings.MainWindowLeft != 0 || UserSettings.CurrentUserSettings.MainWindowTop != 0)
                    {
                        // A saved left and top that are both 0 are treated as never saved, and the
                        // window keeps its current position.
                        this.Left = UserSettings.CurrentUserSettings.MainWindowLeft;
                        this.Top = UserSettings.CurrentUserSettings.MainWindowTop;
                    }

                    if (UserSettings.CurrentUserSettings.MainWindowWidth != 0 || UserSettings.CurrentUserSettings.MainWindowHeight != 0)
                    {
                        // Same rule for size: the saved values are used only when width or height
                        // is non-zero.
                        this.Width = UserSettings.CurrentUserSettings.MainWindowWidth;
                        this.Height = UserSettings.CurrentUserSettings.MainWindowHeight;
                    }
                }
                else
                {
                    // position window so that it doesn't show in the top corner on monitors that are set to offset from the primary
                    this.Left = 200;
                    this.Top = 200;
                }

            }
            catch(Exception) { } // If it fails, it is no big deal. There must just not be saved settings yet
        }

        private void SaveSettings()
        {
            try
            {
                // Settings are written to the drawing's database first, and then copied into the
                // user settings, which are saved below.
                DataWizard.SaveSettings(Document.Database, ViewModel.CurrentSettings);
                UserSettings.CurrentUserSettings.DataWizardSettings = ViewModel.CurrentSettings;
                // save size and position of last dialog
                if (this.WindowState == WindowState.Normal)
                {
                    // Bounds are stored only in the Normal state, so a maximized or minimized
                    // window does not overwrite the last normal size and position.
                    UserSettings.CurrentUserSettings.MainWindowLeft = this.Left;
                    UserSettings.CurrentUserSettings.MainWindowTop = this.Top;
                    UserSettings.CurrentUserSettings.MainWindowWidth = this.Width;
                    UserSettings.CurrentUserSettings.MainWindowHeight = this.Height;
                }

                // Persists the user settings; any failure in this method is swallowed by the empty
                // catch.
                UserSettings.CurrentUserSettings.Save();
            }
            catch(Exception) { }
        }

        #endregion

        #region Sort and Filter functions
        /// <summary>
        /// Records the headers of the visible dgSort columns in display order, skipping any header
        /// that is null. Each ObjectTypeFilter is then asked to apply the sort order, after the
        /// list has been rebuilt.
        /// </summary>
        private void SaveSortSettings()
        {
            // save sort order of built-in filters
            ViewModel.CurrentSettings.SortedDisplayedColumns = new List<string>(); // If this is null, mark that there is a sort order
            // Ordering by DisplayIndex stores the order the user sees rather than the order the
            // columns were declared.
            foreach (DataGridColumn c in dgSort.Columns.Where(c => c.Visibility == Visibility.Visible).OrderBy(c => c.DisplayIndex))
            {
                if (c.Header != null)
                {
                    ViewModel.CurrentSettings.SortedDisplayedColumns.Add(c.Header.ToString());
                }
            }
            foreach (ObjectTypeFilter f in ViewModel.ObjectTypeFilters)
            {
                f.ApplySortOrder();
            }
        }
        /// <summary>
        /// Puts dgSort columns back in saved order. Saved headers that no longer match a column are
        /// dropped, and unmatched columns follow in their current order. For example, saved [B, A,
        /// X] with columns [A, B, C] gives matching [B, A], so A gets 1, B gets 0 and C gets 2.
        /// </summary>
        void ApplySortSettings()
        {
            // filter to the ones with header text AND which are still displayed
            List<string> matchingSortColumns = ViewModel.CurrentSettings.SortedDisplayedColumns.Where(colHeaderSort => dgSort.Columns.FirstOrDefault(colDg => colDg.Header != null && colDg.Header.ToString().Equals(colHeaderSort)) != null).ToList();

            // unmatched columns last
            var displayIndex = matchingSortColumns.Count;
            foreach (var col in dgSort.Columns)
            {
                var colName = col.Header?.ToString();
                // A null header gives a null colName, which never matches, so that column is
                // placed after the matched ones.
                col.DisplayIndex = matchingSortColumns.Contains(colName) ? matchingSortColumns.IndexOf(colName) : displayIndex++;
            }
        }
        /// <summary>
        /// Rereads the data with no database list, then refreshes the filteredDbInfoList view so
        /// View_Filter runs again over the new items.
        /// </summary>
        private void LoadLayouts()
        {
            ViewModel.ReadData(null);
            ((CollectionViewSource)FindResource("filteredDbInfoList")).View.Refresh(); // have the layouts refresh
        }

        #endregion

        #region Add Column Method
        // At the end of this, all columns from the list (ViewModel.DataColumnsList) will be added at the end
        // of DG:dgDataToExtract. If names of columns change in ViewModel.DataColumnsList, 
        // also update DG:dgDataToExtract.ColumnHeaderStyle
        private void AddColumnsToListings(System.Windows.Controls.DataGrid dg)
        {
            // needed to remove duplicated column headers in the event the user changes their Object Filter from 
            // "With Point Number" to "With Northing Easting"
            for (int i = dg.Columns.Count - 1; i > 0; i--)
            {
                // Runs from the last index down so removals don't shift columns not yet visited;
                // the loop stops at index 1, so column 0 is never removed.
                var tagCol = dg.Columns[i].GetValue(ColumnTagProperty) as String;
                // Only columns tagged "DataColumn" by an earlier call are removed; columns
                // declared in XAML keep their untagged null value.
                if (tagCol != null && tagCol == "DataColumn")
                {
                    dg.Columns.RemoveAt(i);
                }
            }

            // Add each column in the list to the right side of the datagrid
            foreach (string colName in ViewModel.GetExtractedColumnNames())
            {
                    // Each column binds to the row item's ExtractedData indexer, keyed by the
                    // column name.
                    Binding columnBinding = new Binding("ExtractedData[" + colName + "]");
                    DataGridTextColumn newColumn = new DataGridTextColumn()
                    {
                        Header = colName,
                        Width = new DataGridLength(30, DataGridLengthUnitType.Star),
                        IsReadOnly = true,
                        HeaderStyle = FindResource("ColumnHeaderGridHeaderStyle") as Style,
                        Binding = columnBinding
                    };
                    // The tag lets the next call to this method find and remove the column before
                    // adding the current set again.
                    newColumn.SetValue(ColumnTagProperty, "DataColumn");
                    // New columns go in at the count of columns with non-blank headers; that count
                    // includes data columns already added. For example, 3 headed columns plus 1
                    // blank-headed column puts the first new column at 3 and the next at 4.
                    dg.Columns.Insert(dg.Columns.Where(col => !String.IsNullOrWhiteSpace(col.Header?.ToString())).Count(), newColumn);
            }
        }
        #endregion

        #region Nested Grid Helpers
        /// <summary>
        /// Finds the row's DataGridDetailsPresenter in the visual tree, applies its template, and
        /// looks up the named element inside it; returns null when the presenter or its template is
        /// absent.
        /// </summary>
        private static DataGrid GetDataGridFromExpander(DataGridRow row, string nestedDataGridName)
        {
            DataGrid dataGrid = null;

            // Find the DataGridDetailsPresenter using VisualTreeHelper
            var detailsPresenter = UIHelpers.LookForChild<DataGridDetailsPresenter>(row);

            // If DataGridDetailsPresenter and ContentTemplate are not null, find a DataGrid called "nestedDataGridName"
            if (detailsPresenter is DataGridDetailsPresenter)
            {
                var dataTemplate = detailsPresenter.ContentTemplate;
                if (dataTemplate is not null)
                {
                    detailsPresenter.ApplyTemplate();
                    dataGrid = (DataGrid)dataTemplate.FindName(nestedDataGridName, detailsPresenter);
                }
            }
            return dataGrid;
        }

        /// <summary>
        /// Walks realized rows and, for each name, yields the nested grid found in that row's
        /// details, then searches that grid in turn with the same names. Rows without a generated
        /// container are skipped, so grids in rows scrolled out of view are not returned.
        /// </summary>
        private static IEnumerable<DataGrid> FindSortedDataGrids(DataGrid dataGrid, params string[] nestedDataGridNames)
        {
            // check each row in dataGrid
            foreach (DataGridRow row in MainWindow.GetDataGridRows(dataGrid))
            {
                foreach (string nestedDataGridName in nestedDataGridNames)
                {
                    if (GetDataGridFromExpander(row, nestedDataGridName) is not DataGrid nestedDataGrid)
                    {
                        continue;
                    }

                    yield return nestedDataGrid;
                    foreach (DataGrid dgs in FindSortedDataGrids(nestedDataGrid, nestedDataGridNames))
                    {
                        yield return dgs;
                    }
                }
            }
        }
        /// <summary>
        /// Same walk without names: templates are applied first so the visual children exist, and
        /// then every DataGrid under each details presenter is yielded, followed by its own nested
        /// grids.
        /// </summary>
        private static IEnumerable<DataGrid> FindSortedDataGrids(DataGrid datagrid)
        {
            datagrid.ApplyTemplate();
            foreach (DataGridRow row in MainWindow.GetDataGridRows(datagrid))
            {
                row.ApplyTemplate();
                if (UIHelpers.LookForChild<DataGridDetailsPresenter>(row) is DataGridDetailsPresenter detailsPresenter
                    && detailsPresenter.ContentTemplate != null)
                {
                    detailsPresenter.ApplyTemplate();
                    IEnumerable<DataGrid> nestedDataGrids = UIHelpers.LookForChildren<DataGrid>(detailsPresenter);
                    foreach (DataGrid nestedDataGrid in nestedDataGrids)
                    {
                        yield return nestedDataGrid;
                        foreach (DataGrid dgs in FindSortedDataGrids(nestedDataGrid))
                        {
                            yield return dgs;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Align the column order of a nested data grid with the dgSort columns
        /// </summary>
        private void AdjustColumnWidths(DataGrid grid)
        {
            int displayIndex = 0;
            foreach (DataGridColumn extractColumn in grid.Columns)
            {
                extractColumn.DisplayIndex = dgSort.Columns[displayIndex++].DisplayIndex;
            }

            displayIndex = 0;
            foreach (DataGridColumn column in grid.Columns)
            {
                column.DisplayIndex = dgSort.Columns[displayIndex++].DisplayIndex;
            }
        }

        /// <summary>
        /// Yields only items whose row container has been generated; a null ItemsSource yields
        /// nothing.
        /// </summary>
        public static IEnumerable<DataGridRow> GetDataGridRows(DataGrid grid)
        {
            var itemsSource = grid.ItemsSource;
            if (itemsSource == null) yield break;
            foreach (var item in itemsSource)
            {
                if (grid.ItemContainerGenerator.ContainerFromItem(item) is DataGridRow row)
                {
                    yield return row;
                }
            }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Handler for the ApplicationCommands.Help binding added in the constructor; it passes
        /// through to the parameterless Help.
        /// </summary>
        private void Help(object sender, ExecutedRoutedEventArgs e)
        {
            Help();
        }

        private void Help()
        {
            // The window is wrapped so the user guide dialog can use it as its owner.
            TELBEZO.Util.CommonDialogs.UserGuideFunctions.ShowUserGuide(Common.UserGuideId, new TELBEZO.Util.CommonDialogs.WindowWrapper(this));
        }

        private void OpenOptions()
        {
            try
            {
                OptionsWindow optionsWindow = new OptionsWindow();
                optionsWindow.Owner = this;
                // Modal, with this window as owner; exceptions are reported through the add-in's
                // exception handler.
                optionsWindow.ShowDialog();
            }
            catch (Exception ex)
            {
                Commands.theAddin.ExceptionHandler.Show(ex, "ExceptionMessage");
            }
        }

        private void ReadDatabases()
        {
            // Databases from the document and its xrefs are filtered to valid ones before they
            // reach the view model; the layout list below is read from the document database
            // alone.
            ViewModel.ReadData(DataWizard.GetDatabasesInFileAndXRefs(DataWizard.GetDocumentDatabase().Database).Where(d => d.IsValid()).ToList());
            ViewModel.Layouts = new ObservableCollection<string>(DataWizard.GetLayoutsInDb(DataWizard.GetDocumentDatabase().Database));
        }
        
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Settings are loaded into the view model before the databases are read; a failure
                // in either is reported under a single message key.
                LoadSettings();
                ReadDatabases();
            }
            catch(Exception ex)
            {
                Commands.theAddin.ExceptionHandler.Show(ex, "ExceptionMessageLoadMainWindow");
            }
        }

        /// <summary>
        /// Opens the sender's context menu just below it; senders that are not a ToolStripButton,
        /// or have no menu, are ignored.
        /// </summary>
        private void ShowDropDownMenu(object sender, EventArgs e)
        {
            FrameworkElement button = sender as ToolStripButton;
            if (button != null && button.ContextMenu != null)
            {
                button.ContextMenu.IsEnabled = true;
                // PlacementTarget makes the Bottom placement relative to the button rather than
                // the mouse.
                button.ContextMenu.PlacementTarget = button;
                button.ContextMenu.Placement = PlacementMode.Bottom;
                button.ContextMenu.IsOpen = true;
            }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                // Settings are saved while the window is closing, so its size, position and state
                // can still be read.
                SaveSettings();
            }
            catch (Exception ex)
            {
                Commands.theAddin.ExceptionHandler.Show(ex, "ExceptionMessageSaveSettings");
            }
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            try
            {
                // The view model is disposed only after the window has closed; errors are
                // swallowed.
                ViewModel.Dispose();
            }
            catch { }
        }

        private void Options_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenOptions();
            }
            catch (Exception ex)
            {
                Commands.theAddin.ExceptionHandler.Show(ex, "ExceptionMessageOpenOptions");
            }
        }

        private void ExitMenu_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                Commands.theAddin.ExceptionHandler.Show(ex, "ExceptionMessageCloseMainWindow");
            }
        }

        private void tsbCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only sets a flag; the view model is left to act on it.
                ViewModel.CancelRequested = true;
            }
            catch { }
        }

        private void SelectSpreadsheet_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ViewModel.SelectSpreadsheet();
            }
            catch (Exception ex)
            {
                Commands.theAddin.ExceptionHandler.Show(ex, "ExceptionMessageSelectSpreadsheet");
            }
        }

        private void DeleteAdditionalDrawings(object sender, RoutedEventArgs e)
        {
            try
            {
                // Runs from the end because removing an item from the bound collection also
                // removes it from SelectedItems, which shifts the remaining indexes.
                for (int i = lstAdditionalDrawings.SelectedItems.Count - 1; i > -1; i--)
                {
                    ViewModel.AdditionalDrawings.Remove(lstAdditionalDrawings.SelectedItems[i].ToString());
                }
            }
            catch (Exception ex)
            {
                Commands.theAddin.ExceptionHandler.Show(ex, "RemoveDrawingFailed");
            }
        }

        // Using CollectionViewSource to filter for selected point groups
        private void View_Filter(object sender, FilterEventArgs e)
        {
            // IsChecked is compared with true, so both null and false groups are filtered out.
            e.Accepted = ((DBObjectInfoGroup)e.Item).IsChecked == true;
        }
        private void cmbFilters_Filter(object sender, FilterEventArgs e)
        {
            // Same rule for object type filters: only filters whose IsChecked is true pass.
            e.Accepted = ((ObjectTypeFilter)e.Item).IsChecked == true;
        }

        /// <summary>
        /// Walks up from the sender to the first DataGridRow, which is the innermost row holding
        /// it, and toggles that row's details; it does nothing if no row is found.
        /// </summary>
        private void Expander_Toggled(object sender, RoutedEventArgs e)
        {
            // show or hide the details of the row holding the expander
            for (Visual visual = sender as Visual; visual != null; visual = VisualTreeHelper.GetParent(visual) as Visual)
            {
                if (visual is DataGridRow row)
                {
                    row.DetailsVisibility = row.DetailsVisibility == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible;
                    return;
                }
            }
        }

        private void expandSortingButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var button = sender as Button;
                // The button may sit in a group row or in an object row; for an object, the editor
                // is opened on the group that owns it.
                var dataGridRow = button.DataContext as DBObjectInfoGroup;
                if (dataGridRow == null)
                {
                    dataGridRow = (button.DataContext as DBObjectInfo).InfoGroup;
                }

                // Open the additional data editor
                var additionalDataWindow = new AdditionalDataWindow(dataGridRow);
                additionalDataWindow.Owner = this;
                // Modal, with this window as owner.
                additionalDataWindow.ShowDialog();
            }
            catch (Exception ex)
            {
                Commands.theAddin.ExceptionHandler.Show(ex, "ExceptionMessageAdditionalDataWindowLoad");
            }
        }

        private void dgSort_ColumnReordered(object sender, DataGridColumnEventArgs e)
        {
            try
            {
                // Column 0 is kept fixed: a column dropped at index 0 is moved to index 1.
                if (e.Column.DisplayIndex == 0)
                {
                    e.Column.DisplayIndex = 1; // Force the description to not be first. Column[0] should always be PointGroup
                }

                // Nested sort grids are first lined up with the new dgSort order. The order is
                // then saved and applied again so the display indexes come from the saved list.
                foreach (System.Windows.Controls.DataGrid grid in FindSortedDataGrids(dgSort, "dgSort", "dgSortObject", "dgSortData", "dgSortDataObject"))
                {
                    if (grid != null)
                    {
                        AdjustColumnWidths(grid);
                    }
                }

                SaveSortSettings();
                ApplySortSettings();
            }
            catch (Exception) { }
        }

        private void seq_CheckAllButtonClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // One handler serves both buttons: the result is true only when the sender is
                // tsbCheckAllFilters, and false for any other sender.
                bool? isChecked = (sender as ToolStripButton) == tsbCheckAllFilters;
                foreach (ObjectTypeFilter obj in ViewModel.ObjectTypeFilters)
                {
                    obj.IsChecked = isChecked;
                }
            }
            catch (Exception ex)
            {
                Commands.theAddin.ExceptionHandler.Show(ex, "TaskFailedSettingCheckBoxes");
            }
        }

        private void RemoveAllDrawings_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ViewModel.AdditionalDrawings.Clear();
            }
            catch (Exception ex)
            {
                Commands.theAddin.ExceptionHandler.Show(ex, "RemoveAllDrawingFailed");
            }
        }
        private void PntSeq_CheckAllButtonClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // Same pattern one level down: every group in every filter is checked only when
                // the sender is tsbCheckAllObjects.
                bool? isChecked = (sender as ToolStripButton) == tsbCheckAllObjects;
                foreach (ObjectTypeFilter obj in ViewModel.ObjectTypeFilters)
                {
                    foreach(DBObjectInfoGroup infoGroup in obj.ObjectInfoGroups)
                    {
                        infoGroup.IsChecked = isChecked;
                    }
                }
            }
            catch (Exception ex)
            {
                Commands.theAddin.ExceptionHandler.Show(ex, "TaskFailedSettingCheckBoxes");
            }
        }
        /// <summary>
        /// Hides the toolbar's overflow area and zeroes its main panel border margin, when the
        /// template contains parts with these names.
        /// </summary>
        private void FixGridlinesOfControl(object sender, RoutedEventArgs e)
        {
            var mainGrid = sender as ToolBar;
            if (mainGrid != null)
            {
                var temp = mainGrid.Template.FindName("OverflowGrid", mainGrid) as FrameworkElement;
                if (temp != null) temp.Visibility = Visibility.Collapsed;

                var mainPanelBorder = mainGrid.Template.FindName("MainPanelBorder", mainGrid) as FrameworkElement;
                if (mainPanelBorder != null) mainPanelBorder.Margin = new Thickness();
            }
        }
        private void expandSortingButton_GotFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                // Requests a sample row from the view model; any error is ignored.
                ViewModel.GetSampleRow("SampleRow");
            }
            catch { }
        }

        private void dgDataToExtract_Sorting(object sender, DataGridSortingEventArgs e)
        {
            try
            {
                // The nested grids are collected now, but the copy is deferred because the outer
                // grid applies its own sort only after this event's handlers have run.
                List<DataGrid> nestedDataGrids = FindSortedDataGrids(dgDataToExtract, "dgDataGroups", "dgDataObjects", "dgDataValues", "dgDataObjectValues").ToList();
                // copy the sorting once the outer grid has been sorted
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    foreach (DataGrid nestedDataGrid in nestedDataGrids)
                    {
                        if (nestedDataGrid != null)
                        {
                            // Each nested grid's sort is cleared and replaced with the outer
                            // grid's descriptions in the same order.
                            nestedDataGrid.Items.SortDescriptions.Clear();
                            foreach (SortDescription sortDescription in dgDataToExtract.Items.SortDescriptions)
                            {
                                nestedDataGrid.Items.SortDescriptions.Add(sortDescription);
                            }
                        }
                    }
                }));
            }
            catch { }
        }

        private void dgDataToExtract_SizeChanged(object sender, EventArgs e)
        {
            var datagrid = sender as DataGrid;
            try
            {
                // The first column takes a fifth of the grid's width; a render width of 1000 gives
                // 200.
                datagrid.Columns[0].Width = datagrid.RenderSize.Width / 5;
            }
            catch { }
        }

        private void DataGroups_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                var datagrid = (DataGrid)sender;
                // The second column of a group grid fills the outer grid's first-column width less
                // its own first column and 38; for example, 1000/5 = 200, minus 20, minus 38,
                // gives 142.
                datagrid.Columns[1].Width = dgDataToExtract.RenderSize.Width / 5 - datagrid.Columns[0].Width.DisplayValue - 38;
            }
            catch { }
        }

        private void DataObjects_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                var datagrid = (DataGrid)sender;
                // Same sizing for object grids with an offset of 5: 200 - 20 - 5 = 175.
                datagrid.Columns[1].Width = dgDataToExtract.RenderSize.Width / 5 - datagrid.Columns[0].Width.DisplayValue - 5;
            }
            catch { }
        }

        private void DataValues_SizeChanged(object sender, EventArgs e)
        {
            var datagrid = sender as DataGrid;
            try
            {
                // Same sizing for value grids with an offset of 43: 200 - 20 - 43 = 137.
                datagrid.Columns[1].Width = dgDataToExtract.RenderSize.Width / 5 - datagrid.Columns[0].Width.DisplayValue - 43;
            }
            catch { }
        }

        private void dgSort_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                // dgSort's first column takes a sixth of its width; 1200 gives 200.
                dgSort.Columns[0].Width = dgSort.RenderSize.Width / 6;
            }
            catch { }
        }

        /// <summary>
        /// Nested sort grids subtract an offset from dgSort's sixth: 38 here (200 gives 162), 5 for
        /// objects, 42 for values.
        /// </summary>
        private void SortGroups_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                ((DataGrid)sender).Columns[0].Width = dgSort.RenderSize.Width / 6 - 38;
            }
            catch { }
        }

        private void SortObjects_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                ((DataGrid)sender).Columns[0].Width = dgSort.RenderSize.Width / 6 - 5;
            }
            catch { }
        }

        private void SortValues_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                ((DataGrid)sender).Columns[0].Width = dgSort.RenderSize.Width / 6 - 42;
            }
            catch { }
        }

        /// <summary>
        /// Adds each chosen file path that is not already in the list, so the same path is never
        /// listed twice.
        /// </summary>
        private void AddExternalXRef(object sender, RoutedEventArgs e)
        {
            try
            {
                if(ControlsHelpers.SelectFileOfType("TitleDwgFilter", true, out string[] filePaths))
                {
                    foreach (string filePath in filePaths)
                    {
                        if (!ViewModel.AdditionalDrawings.Contains(filePath))
                        {
                            ViewModel.AdditionalDrawings.Add(filePath);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Commands.theAddin.ExceptionHandler.Show(ex, "TaskFailedReadingDataBase");
            }
        }

        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Data columns are added before the column order is aligned with dgSort, so the
                // new columns are included in the alignment.
                var grid = (DataGrid)sender;
                AddColumnsToListings(grid);
                AdjustColumnWidths(grid);
            }
            catch { }
        }

        private void btnProceed_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Tab 3 is the last step: the sort order is saved, the data is exported, and the
                // window closes only if the export returns true; on any other tab the view model's
                // Step is advanced.
                if (tabControl.SelectedIndex == 3)
                {
                    SaveSortSettings();
                    if (ViewModel.ExportPointsToCad(this, false))
                    {
                        this.Close();
                    }
                }
                else
                {
                    ViewModel.Step++;
                }
            }
            catch(Exception ex)
            {
                Commands.theAddin.ExceptionHandler.Show(ex, "TaskFailedAdvancingWizard");
            }
        }

        private void btnGoBack_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Step never goes below 0.
                if(ViewModel.Step > 0)
                {
                    ViewModel.Step--;
                }
            }
            catch (Exception ex)
            {
                Commands.theAddin.ExceptionHandler.Show(ex, "TaskFailedAdvancingWizard");
            }
        }

        private void PopulateFromTemplateToCad(object sender, RoutedEventArgs e)
        {
            try
            {
                string templatePath = ViewModel.GetTemplatePath();
                // An empty path leaves the text box unchanged.
                if (!string.IsNullOrEmpty(templatePath))
                {
                    txtTemplateFile.Text = templatePath;
                }
            }
            catch (Exception ex)
            {
                Commands.theAddin.ExceptionHandler.Show(ex, "TaskFailedWhileOpeningFileDialogMessage");
            }
        }
        private void OpenTemplateFile(object sender, RoutedEventArgs e)
        {
            try
            {
                // The current text is passed to the selector, and it is replaced only by a
                // non-empty result.
                string templatePath = ViewModel.SelectExportTemplate(txtTemplateFile.Text);
                if (!string.IsNullOrEmpty(templatePath))
                {
                    txtTemplateFile.Text = templatePath;
                }
            }
            catch (Exception ex)
            {
                Commands.theAddin.ExceptionHandler.Show(ex, "TaskFailedWhileOpeningFileDialogMessage");
            }
        }

        private void LimitToExtent(object sender, RoutedEventArgs e)
        {
            try
            {
                // Nothing happens unless a layout is selected; the viewport prompt runs through
                // OpenPaletteOrFocus with UpdateLayoutName as its callback.
                if (!string.IsNullOrEmpty(ViewModel.SelectedLayout))
                {
                    ControlsHelpers.OpenPaletteOrFocus(this, UpdateLayoutName);
                }
            }
            catch (Exception ex)
            {
                Commands.theAddin.ExceptionHandler.Show(ex, "ExceptionMessageCouldNotUpdateLayoutName");
            }
        }

        private void ClearViewport_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Passing null asks for the viewport name with no viewport, which clears the
                // current one.
                ViewModel.ViewportName = DataWizard.GetViewportName(null);
            }
            catch (Exception ex)
            {
                Commands.theAddin.ExceptionHandler.Show(ex, "ExceptionMessageCouldNotUpdateLayoutName");
            }
        }

        private void UpdateLayoutName()
        {
            // Prompts for a viewport in the document; a null result keeps the existing
            // ViewportName.
            DWDBObject vp = DataWizard.GetCurrentViewport<Viewport>(Document, "TaskFailedInvalidViewport", "PromptSelectViewport", null, false, out Point3d pt);
            if (vp != null)
            {
                ViewModel.ViewportName = DataWizard.GetViewportName(vp);
            }
        }

        private void UpdateTableStyleFromTemplate()
        {
            string tableStyle = DataWizard.SelectTableStyle(Document);
            // A blank or whitespace result leaves the current table style unchanged.
            if (!string.IsNullOrWhiteSpace(tableStyle))
            {
                ViewModel.TableStyle = tableStyle;
            }
        }
        private void DataColumnsEdit_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The editor works on the current settings' DataColumns; on OK a sample row is
                // requested again.
                DataToExtractWindow dataToExtractWindow = new DataToExtractWindow(ViewModel.CurrentSettings.DataColumns);
                dataToExtractWindow.Owner = this;
                if (dataToExtractWindow.ShowDialog() == true)
                {
                    // force dgDataToExtract to reload its columns
                    ViewModel.GetSampleRow(null);
                }
            }
            catch (Exception ex)
            {
                Commands.theAddin.ExceptionHandler.Show(ex, "ExceptionMessageGridSortWindowLoad");
            }
        }
        private void KnownTableStyle_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ControlsHelpers.OpenPaletteOrFocus(this, UpdateTableStyleFromTemplate);
            }
            catch (Exception ex)
            {
                Commands.theAddin.ExceptionHandler.Show(ex, "ExceptionMessageGridSortWindowLoad");
            }
        }
        private void DataColumnsSortEdit_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // One last save of the filter settings before we open a window that will read those settings
                SaveSortSettings();

                SortingWindow sortingWindow = new SortingWindow(ViewModel.CurrentSettings);
                sortingWindow.Owner = this;
                if (sortingWindow.ShowDialog() == true)
                {
                    // After OK, the filter lists in the settings are made non-null.
                    ViewModel.CurrentSettings.EnsureNonNullSettingsOjectAndDescriptionFilterLists();
                }
            }
            catch (Exception ex)
            {
                Commands.theAddin.ExceptionHandler.Show(ex, "ExceptionMessageGridSortWindowLoad");
            }
        }
        private void Grid_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // prevents the significant performance hit of scrolling with a large number of items
            try
            {
                // Scrolls the ScrollViewer directly by the wheel delta, and marks the event
                // handled only if the offset differs from its value before the call.
                ScrollViewer scrollViewer = sender as ScrollViewer;
                double tmpDouble;
                tmpDouble = scrollViewer.VerticalOffset;
                scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset - e.Delta);
                e.Handled = scrollViewer.VerticalOffset == tmpDouble ? false : true;
            }
            catch { }
        }
        private void filterCont_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // prevents the scroll from going to the sub-element
            try
            {
                // The original event is stopped, and a copy is raised on the parent so the
                // enclosing container scrolls instead of this control.
                e.Handled = true;
                var eventArg = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta);
                eventArg.RoutedEvent = UIElement.MouseWheelEvent;
                eventArg.Source = sender;
                (((Control)sender).Parent as UIElement).RaiseEvent(eventArg);
            }
            catch { }
        }

        private void ObjectFiltersEdit_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                // The filter comes from the sender's DataContext; after OK, its settings are
                // applied again to the object info it holds.
                ObjectTypeFilter objectTypeFilter = (sender as FrameworkElement).DataContext as ObjectTypeFilter;
                var objectFiltersWindow = new ObjectFiltersWindow(objectTypeFilter, ViewModel.PointGroups, ViewModel.Sites);
                objectFiltersWindow.Owner = this;
                if (objectFiltersWindow.ShowDialog() == true)
                {
                    // force dgDataToExtract to reload its columns and reapply search filters
                    objectTypeFilter.ApplySettingsToDBObjectInfo(ViewModel.CurrentSettings, true);
                }
            }
            catch (Exception ex)
            {
                Commands.theAddin.ExceptionHandler.Show(ex, "ExceptionMessageObjectFilter");
            }
        }
        private void CloseDialog(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                Commands.theAddin.ExceptionHandler.Show(ex, "ExceptionMessageCloseMainWindow");
            }
        }
        private void seq_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Hook Delete to delete additional drawings
                if (e.Key == Key.Delete)
                {
                    // Delete reuses the remove handler, which removes the items selected in
                    // lstAdditionalDrawings.
                    DeleteAdditionalDrawings(sender, null);
                }
            }
            catch (Exception) { }
        }

        void tabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Does nothing before the first render. A change that leaves the index equal to
                // _tabIndex also does nothing, because Math.Sign of 0 keeps the index the same.
                if (_inContentRendered)
                {
                    // prevent an index other than a neighbor from being the newly selected index
                    tabControl.SelectedIndex = _tabIndex + Math.Sign(tabControl.SelectedIndex - _tabIndex);

                    // Math.Sign limits each move to one step; for example, choosing tab 3 from tab
                    // 0 selects tab 1.
                    if (tabControl.SelectedIndex != _tabIndex)
                    {
                        // Do stuff relevant to stepping out of the previous index

                        if (_tabIndex == 0) // Step out of Layout Listings
                        {
                            // Leaving tab 0 writes the UI values back to the database and user
                            // settings, whichever way the user moves.
                            ViewModel.UpdateDatabaseAndUserSettingsFromUI();

                        }
                        else if (_tabIndex == 1) // Step out of Information to Extract
                        {
                            // update listings for the below tab(s)
                            if (tabControl.SelectedIndex == 2) // step into Object Filters
                            {
                                // Layouts are reloaded only when moving forward from tab 1 to tab
                                // 2.
                                LoadLayouts();
                            }
                        }
                        else if (_tabIndex == 2) // Step out of Object Filters
                        {
                            // add the columns to listings after we know the user is going out of the second page (data to extract)
                            ViewModel.CurrentSettings.RefreshDataColumns();
                            // Data columns are refreshed whenever tab 2 is left, forward or back;
                            // the sort columns are rebuilt only when moving forward into tab 3.
                            if (tabControl.SelectedIndex == 3) // Step into Description / Export Information
                            {
                                AddColumnsToListings(dgSort);
                                ApplySortSettings();

                                // force an update of filters
                                foreach (ObjectTypeFilter f in ViewModel.ObjectTypeFilters)
                                {
                                    // Passing null as the property name signals that every
                                    // property of the filter has changed.
                                    f.RaisePropertyChanged(null); // This sets all object properties to update
                                }
                            }
                        }
                        else if (_tabIndex == 3) // Step out of Description / Export Information
                        {
                            // Leaving tab 3 saves the sort order before the new index is recorded
                            // below.
                            SaveSortSettings();
                        }

                        // Finally, update the value to the tab index
                        _tabIndex = tabControl.SelectedIndex;
                    }
                }
            }
            catch(Exception ex)
            {
                Commands.theAddin.ExceptionHandler.Show(ex, "TaskFailedMovingWizardStep");
            }
        }
        #endregion
    }
}
