/*
 * Drives a step-by-step wizard window for an AutoCAD document that gathers drawings, object
 * filters, data columns and sort order, then hands them to the view model's Export. The
 * constructor sets a ViewModelMain as DataContext. Window_Loaded restores settings from the
 * drawing database and the user settings and fills the xref and layout lists, and Window_Closing
 * writes them back. tabControl_SelectionChanged lets the tab move only one step at a time, uses
 * _sequence as the last accepted step, and runs the work needed when leaving each step. The sort
 * grid dgSort sets the column order and the generated extra columns, and these are copied into
 * nested row-details grids.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util;
using TELBEZO.Util.UserControls.WPF;
using Keys = System.Windows.Input.Key;
using Document = Autodesk.AutoCAD.ApplicationServices.Document;
using Viewport = Autodesk.AutoCAD.DatabaseServices.Viewport;
using Point3d = Autodesk.AutoCAD.Geometry.Point3d;

namespace TELBEZO.CIM.DataWizard
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window, IAutoCADAddinWindow
    {
        /// <summary>
        /// Attached property on DataGridColumn that marks the columns UpdateExtractedDataDisplay
        /// generates. On the next rebuild it can find and remove exactly those columns and leave
        /// the XAML-defined ones in place.
        /// </summary>
        public static readonly DependencyProperty ColumnTagProperty = DependencyProperty.RegisterAttached(
            fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(12154), typeof(object), typeof(DataGridColumn),
            new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Created once in the constructor and used as the DataContext. Every handler reads and
        /// writes wizard state through it.
        /// </summary>
        private ViewModelMain _viewModel;

        /// <summary>
        /// Index of the tab that tabControl_SelectionChanged last accepted. It starts at 0 and is
        /// compared with the newly selected tab to decide which step is being left and in which
        /// direction.
        /// </summary>
        private int _sequence;

        /// <summary>
        /// Set only after the first render. Until then tabControl_SelectionChanged ignores
        /// selection changes, so the tab selection made while the window is being built is not
        /// treated as a step change.
        /// </summary>
        private bool _isLoaded = false;

        private Document _document;

        public Document Document
        {
            get { return _document; }
        }

        /// <summary>
        /// Write-only pass-through to the view model's Ready flag. The window keeps no copy of it.
        /// </summary>
        public bool Ready
        {
            set { _viewModel.Ready = value; }
        }

        protected override void OnContentRendered(EventArgs e)
        {
            base.OnContentRendered(e);

            // Flips the flag that unlocks step handling in tabControl_SelectionChanged.
            _isLoaded = true;
        }

        public MainWindow(Document document)
        {
            InitializeComponent();

            // Opens the app session that Window_Closed ends with Common.EndAppSession.
            Common.StartAppSession();

            // Keeps the document handed in by the caller. Load, Save and the selection helpers
            // read its Database through the Document property.
            _document = document;
            _viewModel = new ViewModelMain();

            DataContext = _viewModel;

            // The Help binding is added to this window only, so it goes away with the window.
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Help, OnHelp));
        }

        private void OnHelp(object sender, ExecutedRoutedEventArgs e)
        {
            Help();
        }

        #region Load/Save

        private void Load()
        {
            try
            {
                // Settings come from the drawing's summary info and are given the user-level
                // DataWizard settings as well. Any exception in this method is swallowed by the
                // catch below, which leaves the window at its XAML defaults.
                _viewModel.SetSettings(DataWizard.LoadSettingsFromSummaryInfo(Document.Database, UserSettings.GetInstance().DataWizardSettings));
                // code for remembering location and size
                if (UserSettings.GetInstance().RememberLastWindowSizeAndPosition)
                {
                    // check if loading on different monitor arrangement or if window is too small - if so, reset to reasonable location
                    if (System.Windows.Forms.Screen.AllScreens.Length == 1 &&
                        System.Windows.Forms.Screen.PrimaryScreen != null &&
                        (UserSettings.GetInstance().MainWindowLeft > System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width ||
                         (UserSettings.GetInstance().MainWindowLeft + UserSettings.GetInstance().MainWindowWidth) < 0))
                    {
                        // Reset when there is exactly one screen and the saved left edge is past
                        // the primary working-area width, or the saved right edge is left of 0.
                        // Example: working width 1920 with saved Left 2500 resets, and so do saved
                        // Left -900 with Width 800, since the right edge is -100.
                        Left = 200;
                        Top = 200;
                    }
                    else
                    {
                        // load last size and position
                        if (UserSettings.GetInstance().MainWindowLeft != 0 || UserSettings.GetInstance().MainWindowTop != 0)
                        {
                            // A saved Left and Top of both 0 means nothing was saved, so the XAML
                            // position is kept. If only one is non-zero, both values are applied.
                            Left = UserSettings.GetInstance().MainWindowLeft;
                            Top = UserSettings.GetInstance().MainWindowTop;
                        }
                        if (UserSettings.GetInstance().MainWindowWidth != 0 || UserSettings.GetInstance().MainWindowHeight != 0)
                        {
                            // The same zero-means-unsaved rule holds for size: both must be 0 for
                            // the saved size to be skipped.
                            Width = UserSettings.GetInstance().MainWindowWidth;
                            Height = UserSettings.GetInstance().MainWindowHeight;
                        }
                    }
                }
                else
                {
                    // With remembering turned off, the window always opens at 200,200 with its
                    // default size.
                    Left = 200;
                    Top = 200;
                }
            }
            catch
            {
                // Do nothing if there's any problem, best we can do is not pre-load us with any previous state
            }
        }

        private void Save()
        {
            try
            {
                // The same settings go both into the drawing's summary info and into the
                // user-level settings. Later loads of this drawing and of other drawings can then
                // start from them.
                DataWizard.SaveSettingsToSummaryInfo(Document.Database, _viewModel.GetSettings());
                UserSettings.GetInstance().DataWizardSettings = _viewModel.GetSettings();
                // Bounds are stored only in the Normal state, so closing while minimized or
                // maximized keeps the previously saved restore size and position.
                if (WindowState == WindowState.Normal)
                {
                    UserSettings.GetInstance().MainWindowLeft = Left;
                    UserSettings.GetInstance().MainWindowTop = Top;
                    UserSettings.GetInstance().MainWindowWidth = Width;
                    UserSettings.GetInstance().MainWindowHeight = Height;
                }
                // Persists everything set above in one call. As in Load, the catch below swallows
                // any failure.
                UserSettings.GetInstance().SaveSettings();
            }
            catch
            {
                // Do nothing if there's any problem since we just wanna save
            }
        }

        #endregion

        /// <summary>
        /// Rebuilds SortedDisplayedColumns from dgSort, in on-screen order, from the visible
        /// columns that have a header. Then each object type filter regenerates its group names
        /// from the new order. Callers run this before Export, before the sorting dialog and after
        /// any column reorder, so the settings match what is shown.
        /// </summary>
        private void UpdateSortedColumnsSettings()
        {
            // When new columns are displayed and sorted, store the sorted order in the settings.
            _viewModel.GetSettings().SortedDisplayedColumns = new List<string>();
            // Ordering by DisplayIndex rather than collection order captures what the user sees
            // after dragging columns. Hidden columns are left out.
            foreach (var dataGridColumn in dgSort.Columns.Where(c => c.Visibility == Visibility.Visible).OrderBy(c => c.DisplayIndex))
            {
                if (dataGridColumn.Header != null)
                {
                    _viewModel.GetSettings().SortedDisplayedColumns.Add(dataGridColumn.Header.ToString());
                }
            }

            foreach (var filt in _viewModel.ObjectTypeFilters)
            {
                filt.CreateSelectedObjecInfoGroupNames();
            }
        }

        /// <summary>
        /// The reverse of UpdateSortedColumnsSettings: it assigns DisplayIndex so saved headers
        /// come first in saved order, and every other column follows in collection order. Saved
        /// names with no matching header in dgSort are dropped first, so they take up no positions.
        /// </summary>
        private void UpdateSortOrderFromSettings()
        {
            // Apply the saved column order
            List<string> columnsToUpdate = (from column in _viewModel.GetSettings().SortedDisplayedColumns where dgSort.Columns.FirstOrDefault(c => c.Header != null && c.Header.ToString().Equals(column)) != null select column).ToList();
            // Example: saved ["B","A"] with columns [X (no header), A, B, C] gives columnsToUpdate
            // ["B","A"] and newCount 2. X gets 2, A gets 1, B gets 0 and C gets 3.
            int newCount = columnsToUpdate.Count;
            foreach (var column in dgSort.Columns)
            {
                var header = column.Header?.ToString();
                int newIndex;
                if (!columnsToUpdate.Contains(header))
                {
                    // Columns that are not in the saved list, including ones with a null header,
                    // are numbered one after another starting right after the saved ones.
                    newIndex = newCount++;
                }
                else
                {
                    newIndex = columnsToUpdate.IndexOf(header);
                }
                column.DisplayIndex = newIndex;
            }
        }

        /// <summary>
        /// Resets the view model with ActivateViewModel(null) and then refreshes the
        /// dataGridFilterSource view. The filter grid then re-runs its Filter handlers against the
        /// current checked states.
        /// </summary>
        private void UpdateObjectTypeFilterPopups()
        {
            _viewModel.ActivateViewModel(null);
            ((CollectionViewSource)FindResource("dataGridFilterSource")).View.Refresh();
        }

        /// <summary>
        /// Removes every column tagged as generated, then adds one read-only text column for each
        /// entry from GetAdditionalInfoList. It is run on dgSort when entering the last step and on
        /// each nested grid when it loads, so all grids get the same extra columns.
        /// </summary>
        private void UpdateExtractedDataDisplay(DataGrid dataGrid)
        {
            // The loop walks backwards so RemoveAt does not shift columns not yet visited. It
            // stops before index 0, so the first column is never removed.
            for (var i = dataGrid.Columns.Count - 1; i > 0; i--)
            {
                var tag = dataGrid.Columns[i].GetValue(ColumnTagProperty) as string;
                // Only columns whose tag equals the value set on generated columns below are
                // removed. Columns with no tag are kept.
                if (tag == null || tag != fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10726))
                {
                    continue;
                }
                dataGrid.Columns.RemoveAt(i);
            }

            foreach (var dataColumn in _viewModel.GetAdditionalInfoList())
            {
                // The binding path is built from a fixed prefix, the column name and a fixed
                // suffix, so each generated column reads the matching entry for its name from the
                // row's item.
                var binding = new Binding(
                    fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10738)
                    + dataColumn + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10794));
                // A star width of 30 sizes these columns in proportion to the other star columns.
                // The header style is looked up from the window's resources and is null if the
                // resource is not a Style.
                var column = new DataGridTextColumn()
                {
                    Header = dataColumn,
                    Width = new DataGridLength(30, DataGridLengthUnitType.Star),
                    IsReadOnly = true,
                    HeaderStyle = FindResource(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10800)) as Style,
                    Binding = binding
                };
                column.SetValue(ColumnTagProperty, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10726));
                // The insert position is the count of columns with non-blank header text,
                // recounted after each insert. Example: with 3 headed columns, the first new
                // column goes in at 3 and the second at 4.
                dataGrid.Columns.Insert(dataGrid.Columns.Count(c => !string.IsNullOrWhiteSpace(c.Header?.ToString())), column);
            }

        }

        /// <summary>
        /// Returns the element with the given name from the row's details template, or null if the
        /// row has no details presenter or no template. ApplyTemplate is called first because
        /// FindName finds template parts only after the template has been applied. A named element
        /// that is not a DataGrid throws on the cast.
        /// </summary>
        private static DataGrid GetNestedDataGrid(DataGridRow dataGridRow, string name)
        {
            DataGrid dataGrid = null;
            var detailsPresenter = UIHelpers.LookForChild<DataGridDetailsPresenter>(dataGridRow);
            if (detailsPresenter != null)
            {
                var dataTemplate = detailsPresenter.ContentTemplate;
                if (dataTemplate != null)
                {
                    detailsPresenter.ApplyTemplate();

                    dataGrid = (DataGrid)dataTemplate.FindName(name, detailsPresenter);
                }
            }
            return dataGrid;
        }

        /// <summary>
        /// Recursively iterates through the rows and row details of a DataGrid for child DataGrids with the given names.
        /// </summary>
        /// <param name="dataGrid"></param>
        /// <param name="nestedDataGridNames"></param>
        /// <returns></returns>
        private static IEnumerable<DataGrid> GetNestedDataGridsByName(DataGrid dataGrid, params string[] nestedDataGridNames)
        {
            // Only realized rows come back from GetDataGridRows, so nested grids inside rows not
            // currently generated are not found.
            var rows = GetDataGridRows(dataGrid);

            foreach (var row in rows)
            {
                DataGrid nestedDataGrid;

                foreach (var name in nestedDataGridNames)
                {
                    // Every name is tried on every row, so one row can yield several nested grids,
                    // one for each matching name.
                    nestedDataGrid = GetNestedDataGrid(row, name);

                    if (nestedDataGrid != null)
                    {
                        yield return nestedDataGrid;

                        // The same names are searched inside each found grid, which yields grids
                        // nested at any depth. Each parent is yielded before its children.
                        var nestedIterator = GetNestedDataGridsByName(nestedDataGrid, nestedDataGridNames);

                        // now enumerate deeper levels
                        foreach (var item in nestedIterator)
                        {
                            yield return item;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Like GetNestedDataGridsByName, but it returns every DataGrid in each row's details,
        /// whatever its name. ApplyTemplate on the grid, the rows and the details presenter makes
        /// their visual children exist before the search.
        /// </summary>
        private static IEnumerable<DataGrid> GetAllNestedDataGrids(DataGrid dataGrid)
        {
            dataGrid.ApplyTemplate();

            // for each dataGrid row
            foreach (var row in GetDataGridRows(dataGrid))
            {
                row.ApplyTemplate();

                var detailsPresenter = UIHelpers.LookForChild<DataGridDetailsPresenter>(row);

                if (detailsPresenter != null && detailsPresenter.ContentTemplate != null)
                {
                    detailsPresenter.ApplyTemplate();
                    // enumerate each child datagrid in the details presenter visual tree

                    var nestedDataGrids = UIHelpers.LookForChildren<DataGrid>(detailsPresenter);

                    foreach (var nestedGrid in nestedDataGrids)
                    {
                        // return the nested datagrid
                        yield return nestedGrid;

                        var nestedIterator = GetAllNestedDataGrids(nestedGrid);

                        // now enumerate deeper levels
                        foreach (var item in nestedIterator)
                        {
                            yield return item;
                        }


                    }
                }
            }
        }

        /// <summary>
        /// Copies dgSort's display order onto the nested grid by position: column i takes the
        /// DisplayIndex of dgSort column i. The nested grid must not have more columns than dgSort,
        /// or the index throws. Both callers catch that exception.
        /// </summary>
        private void CopyColumnOrder(DataGrid dataGrid)
        {
            int i = 0;
            foreach (var column in dataGrid.Columns)
            {
                column.DisplayIndex = dgSort.Columns[i++].DisplayIndex;
            }
            // Setting one column's DisplayIndex makes the DataGrid renumber the other columns. The
            // second identical pass reapplies the target indices after the first pass has shifted
            // some of them.
            i = 0;
            foreach (var l in dataGrid.Columns)
            {
                l.DisplayIndex = dgSort.Columns[i++].DisplayIndex;
            }
        }

        /// <summary>
        /// Yields the row containers for items that currently have one. ContainerFromItem returns
        /// null for items whose rows are not generated, and those items are skipped. With no
        /// ItemsSource, nothing is yielded.
        /// </summary>
        public static IEnumerable<DataGridRow> GetDataGridRows(DataGrid grid)
        {
            var itemsource = grid.ItemsSource;
            if (null == itemsource) yield break;
            foreach (var item in itemsource)
            {
                var row = grid.ItemContainerGenerator.ContainerFromItem(item) as DataGridRow;
                if (null != row) yield return row;
            }
        }

        private void Help()
        {
            // The user guide is shown with this window as owner, through a WindowWrapper.
            UserGuideFunctions.ShowUserGuide(Common.UserGuide(), new WindowWrapper(this));
        }

        private void About()
        {
            string installerUrl = string.Empty;

            // Both links come from the current deployment info and are passed to the About form
            // with the product and assembly details.
            var buyNowUrl = Common.CurrDeploymentInfo().GetBuyNowUrl();

            installerUrl = Common.CurrDeploymentInfo().GetLatestInstallerDownloadUrl();
            AboutForm aboutForm =
                new AboutForm(
                    new AboutFormData(Common.GetAppProcessName(), Common.AppDescription(),
                        Common.ProductInfo(), Common.AppInfo,
                        Common.AppInformation, Common.UserGuide(),
                        Assembly.GetExecutingAssembly(), installerUrl, buyNowUrl, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9380),
                        fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9460))
                    {
                        ProductFamily = ProductFamily.Civil3D
                    }
                    );
            // Modal, owned by this window through the WindowWrapper.
            aboutForm.ShowDialog(new WindowWrapper(this));
        }

        private void Options()
        {
            try
            {
                // Setting Owner keeps the options dialog on top of and centred over this window
                // while it is modal.
                OptionsWindow optionsWindow = new OptionsWindow { Owner = this };
                optionsWindow.ShowDialog();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9542), this);
            }
        }

        private void CheckForUpdates()
        {
            // Starts the shell process for the URL returned by AboutForm.GetVideosURL for this
            // app.
            System.Diagnostics.Process.Start(AboutForm.GetVideosURL(Common.GetAppProcessName()));
        }

        private void LoadPointGroups()
        {
            // Only active references are offered as xref drawings. This reads
            // DataWizard.CurrentDocument rather than the Document field.
            _viewModel.SetXrefDrawings(
                DataWizard.GetDatabaseInfos(
                    DataWizard.CurrentDocument.Database).Where(d => d.IsAnActiveReference).ToList());
            // Replaces the layout list with a new collection, so bindings get the new set through
            // the property setter.
            _viewModel.Layouts = new ObservableCollection<string>(DataWizard.GetLayoutNames(DataWizard.CurrentDocument.Database));
        }

        #region Window Events

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Settings are restored first, then the xref and layout lists are loaded. An
                // exception from LoadPointGroups is shown to the user, while Load swallows its
                // own.
                Load();
                LoadPointGroups();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10836), this);
            }
        }

        private void cmdAppLicensing_Menu_Click(object sender, RoutedEventArgs e)
        {
            // The sender must be a ToolStripButton with a ContextMenu. The menu is enabled,
            // anchored below the button and opened.
            ToolStripButton optionsButton = sender as ToolStripButton;
            optionsButton.ContextMenu.IsEnabled = true;
            optionsButton.ContextMenu.PlacementTarget = optionsButton;
            optionsButton.ContextMenu.Placement = PlacementMode.Bottom;
            optionsButton.ContextMenu.IsOpen = true;
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Save catches its own exceptions, so the dialog here covers only failures outside
                // it. Closing is never cancelled.
                Save();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9672), this);
            }
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            try
            {
                // Ends the session opened in the constructor, then disposes the license manager
                // and clears the view model's reference, so it is not disposed twice. All errors
                // are ignored, since the window is already closed.
                Common.EndAppSession();
                if (_viewModel.m_licenseManager != null)
                {
                    _viewModel.m_licenseManager.Dispose();
                    _viewModel.m_licenseManager = null;
                }
            }
            catch
            {
            }
        }

        private void MenuOptions_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Options();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9734), this);
            }
        }

        private void MenuHelp_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Help();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9822), this);
            }
        }

        private void cmdCheckForUpdates_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                CheckForUpdates();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9892), this);
            }
        }

        private void cmdAbout_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                About();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9924), this);
            }
        }

        private void cmdRequestFeatureRequest(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(AboutForm.UpdateRequestFeatureURL(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9380), Common.GetAppProcessName(), Assembly.GetExecutingAssembly()));
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10012), this);
            }
        }

        private void cmdReportBug_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(AboutForm.UpdateReportBugURL(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9460), Common.GetAppProcessName(), Common.ProductInfo(), Assembly.GetExecutingAssembly()));
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10056), this);
            }
        }

        private void cmdTrialMode_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Hands the change of licensing to the view model's license manager.
                _viewModel.m_licenseManager.ChangeLicensing();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10090), this);
            }
        }

        private void cmdExit_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10176), this);
            }
        }

        private void cmdCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only raises the view model's cancel flag. An exception here is ignored, as the
                // existing comment notes.
                _viewModel._cancelling = true;
            }
            catch
            {
                // Do nothing, can get called to early - and doesn't matter
            }
        }

        private void SelectViewport()
        {
            Point3d p;
            // Prompts in AutoCAD for a Viewport with two prompt strings. The view model's
            // ViewportName changes only when an object was picked.
            DWDBObject o = DataWizard.SelectObject<Viewport>(Document, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(12164), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(12206), null, false, out p);
            if (o != null)
            {
                _viewModel.ViewportName = (DataWizard.GetViewportName(o));
            }
        }

        private void SelectTableStyle()
        {
            // A blank or null style name leaves the current TableStyle unchanged.
            var tableStyle = DataWizard.GetSelectedTableStyleName(Document);
            if (!string.IsNullOrWhiteSpace(tableStyle))
            {
                _viewModel.TableStyle = tableStyle;
            }
        }

        private void chkCurrentDrawingIndirect_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Checking the box starts the spreadsheet file browse in the view model.
                _viewModel.BrowseSpreadsheetFile();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10272), this);
            }
        }

        private void cmdRemoveAdditionalDrawings_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Iterates from the last selected item down. Removing an item from the bound
                // collection also drops it from SelectedItems, which shrinks that list, so walking
                // backwards keeps the unvisited indices valid.
                for (int i = lstAdditionalDrawings.SelectedItems.Count - 1; i > -1; i--)
                {
                    _viewModel.AdditionalDrawings.Remove(lstAdditionalDrawings.SelectedItems[i].ToString());
                }
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10886), this);
            }
        }

        private void cmdBrowseAdditionalDrawings_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Multi-select file dialog. The list changes only when it returns true.
                if (ControlsHelpers.openFileDialog(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10922), true, out string[] filenames))
                {
                    foreach (var filename in filenames)
                    {
                        // Paths already in the list are skipped, so choosing the same drawing
                        // twice adds it once.
                        if (!_viewModel.AdditionalDrawings.Contains(filename))
                        {
                            _viewModel.AdditionalDrawings.Add(filename);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10986), this);
            }
        }

        private void cmdStep_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                // On the last tab the button exports instead of moving on. The column order is
                // saved first so Export sees the grid as displayed.
                if (tabControl.SelectedIndex == tabControl.Items.Count - 1)
                {
                    UpdateSortedColumnsSettings();
                    // The window closes only when Export reports success. On false the user stays
                    // on the last step.
                    if (_viewModel.Export(this, false))
                    {
                        Close();
                    }
                }
                else
                {
                    // Otherwise it only advances the view model's Step.
                    _viewModel.Step++;
                }
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11018), this);
            }
        }


        private void cmdPreviousStep_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Step never goes below 0.
                if (_viewModel.Step > 0)
                {
                    _viewModel.Step--;
                }
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11078), this);
            }
        }

        private void btnGetUCS_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Viewport picking runs only when a layout is selected. toggleAutocadAndExecute
                // runs SelectViewport with AutoCAD brought forward, passing this window.
                if (!string.IsNullOrEmpty(_viewModel.SelectedLayout))
                {
                    ControlsHelpers.toggleAutocadAndExecute(this, SelectViewport);
                }
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11102), this);
            }
        }

        private void btnGetViewport_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Asks for a viewport name with no picked object.
                _viewModel.ViewportName = DataWizard.GetViewportName(null);
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11102), this);
            }
        }

        private void BrowseTemplateFile_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // ImportSettings returns a template path. Only a non-empty result replaces the
                // text box, so an empty result keeps the previous path.
                string excelTemplate = _viewModel.ImportSettings();
                if (!string.IsNullOrEmpty(excelTemplate))
                {
                    txtTemplateFile.Text = excelTemplate;
                }
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10228), this);
            }
        }

        private void cmdExcel_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Exports using the path in the text box. A non-empty returned name becomes the
                // new text.
                var fileName = _viewModel.ExportSettings(txtTemplateFile.Text);
                if (!string.IsNullOrEmpty(fileName))
                {
                    txtTemplateFile.Text = fileName;
                }
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11138), this);
            }
        }

        private void cmdSelectTableStyle_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ControlsHelpers.toggleAutocadAndExecute(this, SelectTableStyle);
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10318), this);
            }
        }

        private void cmdDataToExtract_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Edits the settings' DataColumns in a modal owned dialog. ShowDialog returns a
                // nullable bool, so only an explicit true counts as accepted.
                var result = new DataToExtractWindow(_viewModel.GetSettings().DataColumns)
                {
                    Owner = this
                }.ShowDialog();

                if (result == true)
                {
                    // Passing null follows the INotifyPropertyChanged rule that a null name means
                    // every property may have changed, so all bindings refresh after the columns
                    // were edited.
                    _viewModel.NotifyPropertyChanged(null);
                }
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11180), this);
            }
        }

        private void cmdSorting_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The current on-screen order is saved first, so the sorting dialog starts from
                // what the grid shows.
                UpdateSortedColumnsSettings();
                var result = new SortingWindow(_viewModel.GetSettings())
                {
                    Owner = this
                }.ShowDialog();

                if (result == true)
                {
                    // On OK the settings rebuild their data columns from the new sort choices.
                    _viewModel.GetSettings().UpdateDataColumns();
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11234), this);
            }
        }

        private void MenuClose_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7136), this);
            }
        }

        private void lstAdditionalDrawingsToInclude_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Keys.Delete)
                {
                    // Delete reuses the remove handler. That handler ignores its sender and args,
                    // so null is fine here.
                    cmdRemoveAdditionalDrawings_Click(sender, null);
                }
            }
            catch
            {
            }
        }

        private void tabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (_isLoaded)
                {
                    // Limits any tab jump to one step toward the clicked tab. Example: _sequence 1
                    // and the user clicks tab 3: 1 + Sign(2) gives 2. Clicking tab 0 from 2 gives
                    // 1.
                    tabControl.SelectedIndex = _sequence
                        + Math.Sign(tabControl.SelectedIndex - _sequence);

                    // No step change has happened when the result equals _sequence, so nothing
                    // runs and _sequence stays the same.
                    if (tabControl.SelectedIndex != _sequence)
                    {
                        switch (_sequence)
                        {
                            case 0:
                                // Leaving the first step, in either direction, deactivates the
                                // view model.
                                _viewModel.DeactivateViewModel();
                                break;
                            case 1:
                                if (tabControl.SelectedIndex == 2)
                                {
                                    // From step 1, the filter popups are refreshed only when
                                    // moving forward to step 2.
                                    UpdateObjectTypeFilterPopups();
                                }
                                break;
                            case 2:
                                // Leaving step 2 always rebuilds the additional data list. Moving
                                // forward to the last tab also rebuilds dgSort's generated
                                // columns, reapplies the saved order and makes each filter raise a
                                // change for all properties.
                                _viewModel.GetSettings().IntializeObjectAdditionalDataList();
                                if (tabControl.SelectedIndex == tabControl.Items.Count - 1)
                                {
                                    UpdateExtractedDataDisplay(dgSort);
                                    UpdateSortOrderFromSettings();
                                    foreach (ObjectTypeFilter filt in _viewModel.ObjectTypeFilters)
                                    {
                                        filt.RaisePropertyChanged(null);
                                    }
                                }
                                break;
                            case 3:
                                // Leaving step 3 saves the current column order into the settings.
                                UpdateSortedColumnsSettings();
                                break;
                        }
                        // The accepted tab becomes the new reference point for the next change.
                        _sequence = tabControl.SelectedIndex;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11290), this);
            }
        }

        private void btnEditObjectPropertyFilter_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The button's DataContext is the filter for its row. The dialog also receives the
                // view model's point groups and sites.
                var filter = (sender as System.Windows.Controls.Button).DataContext as ObjectTypeFilter;

                var result = new ObjectFiltersWindow(filter, _viewModel.PointGroups, _viewModel.Sites)
                {
                    Owner = this
                }.ShowDialog();

                if (result == true)
                {
                    // Filtering runs again only on OK, with the current settings and true as the
                    // second argument.
                    filter.FilterObjects(_viewModel.GetSettings(), true);
                }
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11340), this);
            }
        }

        private void cmdExpandCollapseGroup_Click(object sender, RoutedEventArgs e)
        {
            // Walks up the visual tree from the button to the nearest DataGridRow and toggles its
            // details. The loop ends quietly if no row is found.
            Visual parent = sender as Visual;
            while (parent != null)
            {
                if (parent is DataGridRow)
                {
                    DataGridRow row = (DataGridRow)parent;
                    row.DetailsVisibility = row.DetailsVisibility == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible;
                    break;
                }
                parent = VisualTreeHelper.GetParent(parent) as Visual;
            }
        }

        private void dgPointGroups_Filter(object sender, FilterEventArgs e)
        {
            // GetValue-style nullable check: only groups with IsChecked exactly true pass, so null
            // and false are both hidden.
            e.Accepted = ((DBObjectInfoGroup)e.Item).IsChecked == true;
        }

        private void dgIncludedObjects_Filter(object sender, FilterEventArgs e)
        {
            // Same rule for object type filters: only IsChecked true is shown.
            e.Accepted = ((ObjectTypeFilter)e.Item).IsChecked == true;
        }

        private void cmdAdditionalData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The button can sit on a group row or on a single object row. For an object, its
                // InfoGroup is used, so the dialog always edits a group.
                var infoGroup = (sender as System.Windows.Controls.Button).DataContext as DBObjectInfoGroup;
                if (infoGroup == null)
                {
                    infoGroup = ((sender as System.Windows.Controls.Button).DataContext as DBObjectInfo).InfoGroup;
                }
                new AdditionalDataWindow(infoGroup)
                {
                    Owner = this
                }.ShowDialog();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11378), this);
            }
        }

        private void dgSort_ColumnReordered(object sender, DataGridColumnEventArgs e)
        {
            try
            {
                // The first column always stays first
                if (e.Column.DisplayIndex == 0)
                {
                    // A column dropped at position 0 is pushed to 1, so the original first column
                    // keeps its place.
                    e.Column.DisplayIndex = 1;
                }
                // Every nested grid found under the four names gets dgSort's new order. The
                // settings are then saved from dgSort and reapplied so the display indices match
                // the stored order. Any failure is ignored.
                foreach (var nestedDataGrid in GetNestedDataGridsByName(dgSort,
                    fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11432),
                    fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11460),
                    fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11486),
                    fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11516)))
                {
                    if (nestedDataGrid != null)
                    {
                        CopyColumnOrder(nestedDataGrid);
                    }
                }
                UpdateSortedColumnsSettings();
                UpdateSortOrderFromSettings();
            }
            catch
            {
            }
        }

        private void tsbCheckFilters_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // One handler serves both buttons: the check-all button sets true and the other
                // sets false on every filter.
                bool check = (ToolStripButton)sender == tsbCheckAllFilters;
                foreach (ObjectTypeFilter filt in _viewModel.ObjectTypeFilters)
                {
                    filt.IsChecked = check;
                }
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11556), this);
            }
        }

        private void cmdClearAdditionalDrawings_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                _viewModel.AdditionalDrawings.Clear();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11634), this);
            }
        }

        private void tsbCheckObjects_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Same pattern one level deeper: every group in every filter is checked or
                // unchecked.
                bool check = (ToolStripButton)sender == tsbCheckAllObjects;
                foreach (ObjectTypeFilter filt in _viewModel.ObjectTypeFilters)
                {
                    foreach (DBObjectInfoGroup infoGroup in filt.ObjectInfoGroups)
                    {
                        infoGroup.IsChecked = check;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11556), this);
            }
        }

        private void ToolBar_Loaded(object sender, RoutedEventArgs e)
        {
            var bar = sender as ToolBar;
            if (bar != null)
            {
                // Two named parts are looked up in the toolbar's template. The one held as
                // overflowGrid is collapsed and the other's margin is set to zero. Either is
                // skipped if it is missing or not a FrameworkElement.
                var overflowGrid = bar.Template.FindName(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11702), bar) as FrameworkElement;
                if (overflowGrid != null)
                {
                    overflowGrid.Visibility = Visibility.Collapsed;
                }
                var mainPanelBorder = bar.Template.FindName(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11730), bar) as FrameworkElement;
                if (mainPanelBorder != null)
                {
                    mainPanelBorder.Margin = new Thickness();
                }
            }
        }

        private void NestedDataGrid_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // When a nested grid loads, for example when row details open, it gets the same
                // generated columns and column order as dgSort. Errors such as a column count
                // mismatch are ignored.
                var dataGrid = (DataGrid)sender;
                UpdateExtractedDataDisplay(dataGrid);
                CopyColumnOrder(dataGrid);
            }
            catch
            {
            }
        }

        private void cmbDataSource_GotFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                // Raises a change for one property name so its binding refreshes whenever the
                // combo gets focus.
                _viewModel.NotifyPropertyChanged(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11764));
            }
            catch
            {
            }
        }

        private void OnSorting(object o, DataGridSortingEventArgs e)
        {
            List<DataGrid> nestedDataGrids = null;

            try
            {
                // The nested grids are collected now, while the Sorting event is being raised. The
                // grids are not changed until later.
                nestedDataGrids = GetNestedDataGridsByName(dgDataToExtract,
                    "expanderAdditionalData", "expanderPointData", "expanderPointData2", "expanderPointData3").ToList();

                // The DataGrid raises Sorting before it applies the new sort. Deferring through
                // the dispatcher reads dgDataToExtract's SortDescriptions after they have been
                // updated, then copies them into each nested grid in place of its own.
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    foreach (var nestedDataGrid in nestedDataGrids)
                    {
                        if (nestedDataGrid != null)
                        {
                            nestedDataGrid.Items.SortDescriptions.Clear();
                            foreach (SortDescription sortDescription in dgDataToExtract.Items.SortDescriptions)
                                nestedDataGrid.Items.SortDescriptions.Add(sortDescription);
                        }
                    }
                }));
            }
            catch
            {
            }
        }

        #endregion Window Events
        #region Form Layout

        private void lstColumnsToDisplay_Initialized(object sender, EventArgs e)
        {
            var lstBox = sender as System.Windows.Controls.DataGrid;
            try
            {
                // The first column gets one fifth of the grid's rendered width. Any error, such as
                // missing columns, is ignored.
                lstBox.Columns[0].Width = (DataGridLength)(lstBox.RenderSize.Width / 5);
            }
            catch
            {
            }
        }

        private void lstColumnsToDisplay_Loaded(object sender, EventArgs e)
        {
            try
            {
                var lstBox = (System.Windows.Controls.DataGrid)sender;
                // The second column gets one fifth of dgDataToExtract's width minus the first
                // column's width and 38. Example: width 1000 and first column 120 give 200 - 120 -
                // 38 = 42.
                lstBox.Columns[1].Width = (DataGridLength)(dgDataToExtract.RenderSize.Width / 5 - lstBox.Columns[0].Width.DisplayValue - 38);
            }
            catch
            {
            }
        }

        private void dgDataToExtract_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                var lstBox = (System.Windows.Controls.DataGrid)sender;
                // Same formula as on load, with 5 subtracted instead of 38, and run again whenever
                // this grid's size changes.
                lstBox.Columns[1].Width = (DataGridLength)(dgDataToExtract.RenderSize.Width / 5 - lstBox.Columns[0].Width.DisplayValue - 5);
            }
            catch
            {
            }
        }

        private void lstColumnsToDisplay_Loaded2(object sender, EventArgs e)
        {
            var lstBox = sender as System.Windows.Controls.DataGrid;
            try
            {
                // Variant of the loaded handler that subtracts 43.
                lstBox.Columns[1].Width = (DataGridLength)(dgDataToExtract.RenderSize.Width / 5 - lstBox.Columns[0].Width.DisplayValue - 43);
            }
            catch
            {
            }
        }

        private void dgSort_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                // dgSort's first column is kept at one sixth of its rendered width. Example: 900
                // gives 150.
                dgSort.Columns[0].Width = (DataGridLength)(dgSort.RenderSize.Width / 6);
            }
            catch
            {
            }
        }

        private void dgSort_SizeChanged1(object sender, SizeChangedEventArgs e)
        {
            try
            {
                var lstBox = (System.Windows.Controls.DataGrid)sender;
                // The sender's first column follows one sixth of dgSort's width minus 38, so these
                // grids stay in line with dgSort.
                lstBox.Columns[0].Width = (DataGridLength)(dgSort.RenderSize.Width / 6 - 38);
            }
            catch
            {
            }
        }

        private void dgSort_SizeChanged2(object sender, SizeChangedEventArgs e)
        {
            try
            {
                var lstBox = (System.Windows.Controls.DataGrid)sender;
                // Same formula, minus 5.
                lstBox.Columns[0].Width = (DataGridLength)(dgSort.RenderSize.Width / 6 - 5);
            }
            catch
            {
            }
        }

        private void dgSort_SizeChanged3(object sender, SizeChangedEventArgs e)
        {
            try
            {
                var lstBox = (System.Windows.Controls.DataGrid)sender;
                // Same formula, minus 42.
                lstBox.Columns[0].Width = (DataGridLength)(dgSort.RenderSize.Width / 6 - 42);
            }
            catch
            {
            }
        }

        private void scrlMultiColumn_MouseWheel(object sender, System.Windows.Input.MouseWheelEventArgs e)
        {
            try
            {
                ScrollViewer scrl = sender as ScrollViewer;
                var offset = scrl.VerticalOffset;
                // Delta is positive when the wheel turns away from the user, so subtracting it
                // moves toward the top. One notch is usually 120.
                scrl.ScrollToVerticalOffset(scrl.VerticalOffset - e.Delta);
                // The event is marked handled only when VerticalOffset reads differently after the
                // call than before. Otherwise it continues to outer elements.
                e.Handled = !(scrl.VerticalOffset == offset);
            }
            catch
            {
            }
        }
        #endregion Form Layout

        private void cmdBuyNow_Click(object sender, RoutedEventArgs e)
        {
            // Opens the product page through the shared contact-support helper, owned by this
            // window.
            Common.ContactSupportClick(TELBEZOSupportType.ProductPage, this);
        }

        #region IAutoCADAddinWindow
        void IAutoCADAddinWindow.Show()
        {
            // Explicit interface members forward to the Window's own Show, ShowDialog and
            // WindowState, so add-in code can drive the window through IAutoCADAddinWindow.
            Show();
        }

        Nullable<bool> IAutoCADAddinWindow.ShowDialog()
        {
            return ShowDialog();
        }

        WindowState IAutoCADAddinWindow.WindowState
        {
            get { return WindowState; }
            set { WindowState = value; }
        }
        #endregion
    }
}
