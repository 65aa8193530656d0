/*
 * Hosts the main WPF window of an AutoCAD add-in for earthwork sets and their regions, with a
 * ViewModelMain as its DataContext. The constructor publishes the static Instance, validates the
 * stored settings and creates and initializes the view model. On Loaded it restores window
 * geometry and grid layout, then swaps any stored text style, table style or surface style that
 * the current lookups lack for a default. Closing saves geometry and settings or cancels while the
 * window is disabled, and Closed disposes the view model. The other handlers copy edits from grid
 * cells, check boxes and text boxes onto every selected region, and route Escape and mouse wheel
 * input.
 */
using System;
using System.ComponentModel;
using System.Linq;
using TELBEZO.AutoCAD.Storage;
using TELBEZO.CIM.EarthworkProcessor.DataProvider.Lookups;
using TELBEZO.CIM.EarthworkProcessor.ViewModels;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Wpf.Shared;
using TELBEZO.C3D;
using DataGridCell = System.Windows.Controls.DataGridCell;
using DataGrid = System.Windows.Controls.DataGrid;
using TELBEZO.CIM.EarthworkProcessor.DataProvider;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using TextBox = System.Windows.Controls.TextBox;
using TELBEZO.CIM.EarthworkProcessor.Wrappers;
using StringDecryptor = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln;

namespace TELBEZO.CIM.EarthworkProcessor
{
    public partial class MainWindow : IAutoCADAddinWindow
    {
        #region Properties and constructor

#pragma warning disable

        /// <summary>
        /// Set as the constructor's first step, so it already points at this window while
        /// InitializeComponent and the view model's initialization run.
        /// </summary>
        internal static MainWindow Instance { get; set; }

        /// <summary>
        /// Write-only pass-through to the view model's Ready flag. If DataContext is not yet a
        /// ViewModelMain, the cast or the member access throws.
        /// </summary>
        public bool Ready
        {
            set { ((ViewModelMain)DataContext).Ready = value; }
        }

        /// <summary>
        /// Typed access to DataContext. Every handler below assumes it is the ViewModelMain
        /// assigned in the constructor.
        /// </summary>
        internal ViewModelMain ViewModel
        {
            get { return (ViewModelMain)DataContext; }
        }

        public MainWindow()
        {
            Instance = this;
            InitializeComponent();
            // Validation runs before the view model is created and initialized, so the validated
            // settings object is already in place when ViewModelMain starts.
            UserSettings.Current.EarthworkProcessorSettings = EarthworkProcessor.ValidateSettings(UserSettings.Current.EarthworkProcessorSettings);

            DataContext = new ViewModelMain(this, true);

            ViewModel.Initialize();

            Loaded += MainWindow_Loaded;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Any of three cases leaves the window at 200,200: remembering is off; there is one screen
        /// and the stored position is off it; or the restored window lies wholly left of zero.
        /// Exceptions are swallowed, which keeps whatever values were set before the failure.
        /// </summary>
        private void RestoreWindowSizeAndPosition()
        {
            try
            {
                if (UserSettings.Current.RememberLastWindowSizeAndPosition)
                {
                    // This check runs only with a single screen. Example: a 1920-wide working area
                    // with stored Left 2500 resets the position and returns, so the stored Width
                    // and Height are not applied. With more than one screen, stored values are
                    // applied as they are.
                    if (System.Windows.Forms.Screen.AllScreens.Length == 1)
                    {
                        if (System.Windows.Forms.Screen.PrimaryScreen != null)
                            if (UserSettings.Current.Left > System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width || UserSettings.Current.Left + UserSettings.Current.Width < 0)
                            {
                                Left = 200;
                                Top = 200;
                                
                                return;
                            }
                    }

                    // A stored pair of 0,0 counts as never saved, so the XAML position is kept. If
                    // either value is non-zero, both are applied.
                    if (UserSettings.Current.Left != 0 || UserSettings.Current.Top != 0)
                    {
                        Left = UserSettings.Current.Left;
                        Top = UserSettings.Current.Top;
                    }
                    // Both values are applied if either is non-zero. A stored Width 800 with
                    // Height 0 therefore sets Height to 0.
                    if (UserSettings.Current.Width != 0 || UserSettings.Current.Height != 0)
                    {
                        Width = UserSettings.Current.Width;
                        Height = UserSettings.Current.Height;
                    }

                    // Checks the values just applied. Example: Left -900 with Width 800 gives
                    // -100, so the window moves back to 200,200.
                    if (Left + Width < 0)
                    {
                        Left = 200;
                        Top = 200;
                    }
                }
                else
                {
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
        /// Geometry is stored only in the Normal state, so a maximized or minimized window does not
        /// overwrite the remembered size. The steps then run in order: clear the editor's implied
        /// selection with an empty ObjectId array, hand the settings to StoreSettings, null
        /// FilterSettings, save, and notify the view model. A failure at any step skips the rest
        /// and is swallowed.
        /// </summary>
        private void SaveSettings()
        {
            try
            {
                if (WindowState == WindowState.Normal)
                {
                    UserSettings.Current.Left = Left;
                    UserSettings.Current.Top = Top;
                    UserSettings.Current.Width = Width;
                    UserSettings.Current.Height = Height;
                }

                EarthworkProcessor.GetEditor().SetImpliedSelection(new Autodesk.AutoCAD.DatabaseServices.ObjectId[0]);

                EarthworkProcessor.StoreSettings(UserSettings.Current.EarthworkProcessorSettings);
                // Nulled after StoreSettings has received the full settings and before Save. The
                // saved user settings, and the in-memory object from here on, therefore carry no
                // FilterSettings.
                UserSettings.Current.EarthworkProcessorSettings.RegionCreationSettings.FilterSettings = null;
                UserSettings.Current.Save();
                ViewModel.OnClosing();
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Opens a modal options dialog owned by this window and passes it the same ViewModelMain,
        /// so changes made there act on this window's view model. Failures are reported through the
        /// shared ExceptionHandler.
        /// </summary>
        private void ShowOptions()
        {
            try
            {
                var options = new OptionsWindow(ViewModel, true)
                {
                    Owner = this
                };
                options.ShowDialog();
            }
            catch (Exception ex)
            {
                Commands.Instance.ExceptionHandler.Show(ex, StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5446), null);
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Restores the window and grid first, then checks the stored style names and handles
        /// against lookups built from the current drawing. Any exception stops the remaining steps
        /// and is shown through ExceptionHandler.
        /// </summary>
        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                RestoreWindowSizeAndPosition();

                MainDataGrid.RestoreLayout();

                var textStyles = new TextStyleLookupProvider().GetLookup();
                // The stored text style is kept only if some lookup entry's DisplayValue equals
                // it. Otherwise the add-in's default text style replaces it. The table style below
                // follows the same rule.
                UserSettings.Current.EarthworkProcessorSettings.LabelSettings.TextStyle = textStyles.Any(t => t.DisplayValue.Equals(UserSettings.Current.EarthworkProcessorSettings.LabelSettings.TextStyle)) ?
                    UserSettings.Current.EarthworkProcessorSettings.LabelSettings.TextStyle : EarthworkProcessor.GetDefaultTextStyle();

                var tableStyleLookupProvider = new TableStylesLookupProvider();
                var tableStyles = tableStyleLookupProvider.GetLookup();
                UserSettings.Current.EarthworkProcessorSettings.ExcelOrTableExportSettings.TableStyle = tableStyles.Any(t => t.DisplayValue.Equals(UserSettings.Current.EarthworkProcessorSettings.ExcelOrTableExportSettings.TableStyle)) ?
                    UserSettings.Current.EarthworkProcessorSettings.ExcelOrTableExportSettings.TableStyle : EarthworkProcessor.GetDefaultTableStyle();

                var surfacesLookupProvider = new SurfaceStylesLookupProvider();
                var surfaceStyles = surfacesLookupProvider.GetLookup();
                // Surface styles are matched by handle value, not by name. Each of the six stored
                // handles that is missing from the lookup falls back to the handle value of the
                // none style.
                var noneSurface = EarthworkProcessor.GetNoneStyleHandle();

                UserSettings.Current.EarthworkProcessorSettings.SurfacesStyles.SubgradeDepthSurface = surfaceStyles.Any(s => s.Handle.Value.Equals(UserSettings.Current.EarthworkProcessorSettings.SurfacesStyles.SubgradeDepthSurface)) ?
                    UserSettings.Current.EarthworkProcessorSettings.SurfacesStyles.SubgradeDepthSurface : noneSurface.Value;

                UserSettings.Current.EarthworkProcessorSettings.SurfacesStyles.SubgradeTINSurface = surfaceStyles.Any(s => s.Handle.Value.Equals(UserSettings.Current.EarthworkProcessorSettings.SurfacesStyles.SubgradeTINSurface)) ?
                    UserSettings.Current.EarthworkProcessorSettings.SurfacesStyles.SubgradeTINSurface : noneSurface.Value;

                UserSettings.Current.EarthworkProcessorSettings.SurfacesStyles.SubgradeVolSurface = surfaceStyles.Any(s => s.Handle.Value.Equals(UserSettings.Current.EarthworkProcessorSettings.SurfacesStyles.SubgradeVolSurface)) ?
                    UserSettings.Current.EarthworkProcessorSettings.SurfacesStyles.SubgradeVolSurface : noneSurface.Value;

                UserSettings.Current.EarthworkProcessorSettings.SurfacesStyles.EarthworkSurface = surfaceStyles.Any(s => s.Handle.Value.Equals(UserSettings.Current.EarthworkProcessorSettings.SurfacesStyles.EarthworkSurface)) ?
                    UserSettings.Current.EarthworkProcessorSettings.SurfacesStyles.EarthworkSurface : noneSurface.Value;

                UserSettings.Current.EarthworkProcessorSettings.SurfacesStyles.StrippingDepthSurface = surfaceStyles.Any(s => s.Handle.Value.Equals(UserSettings.Current.EarthworkProcessorSettings.SurfacesStyles.StrippingDepthSurface)) ?
                    UserSettings.Current.EarthworkProcessorSettings.SurfacesStyles.StrippingDepthSurface : noneSurface.Value;

                UserSettings.Current.EarthworkProcessorSettings.SurfacesStyles.StrippingVolSurface = surfaceStyles.Any(s => s.Handle.Value.Equals(UserSettings.Current.EarthworkProcessorSettings.SurfacesStyles.StrippingVolSurface)) ?
                    UserSettings.Current.EarthworkProcessorSettings.SurfacesStyles.StrippingVolSurface : noneSurface.Value;

                // With two or more sets, the first set computes totals over a list of all sets.
                // With exactly one set nothing happens. With none, the total row's first column
                // collapses to 0 pixels.
                if (ViewModel.EarthworkSets.Count > 1)
                {
                    ViewModel.EarthworkSets.First().CalculateTotals(ViewModel.EarthworkSets.ToList());
                }
                else if (ViewModel.EarthworkSets.Count == 0)
                {
                    ViewModel.TotalRowFirstCol = new GridLength(0, GridUnitType.Pixel);
                }
            }
            catch (Exception ex)
            {
                Commands.Instance.ExceptionHandler.Show(ex, StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5530), null);
             }
        }

        /// <summary>
        /// While the window is disabled, closing is cancelled and nothing is saved. Settings are
        /// saved only on a close that is allowed to proceed.
        /// </summary>
        private void MainWindow_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                if (IsEnabled)
                {
                    SaveSettings();
                }
                else
                {
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                Commands.Instance.ExceptionHandler.Show(ex, StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5576), null);
             }
        }

        /// <summary>
        /// Disposes the view model after the window has closed. Errors are ignored, so Dispose must
        /// tolerate being cut short.
        /// </summary>
        private void MainWindow_Closed(object sender, EventArgs e)
        {
            try
            {
                ViewModel.Dispose();
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Only Escape is handled. When a TextBox raised it, the event is left unhandled so the
        /// text box can use it and the window stays open. From any other source, Escape closes the
        /// window.
        /// </summary>
        private void MainWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                var uiElement = e.OriginalSource as TextBox;
                if (uiElement != null)
                {
                    e.Handled = false;
                    return;
                }
                e.Handled = true;
                Close();
            }
        }

        /// <summary>
        /// Shows the button's context menu directly below the button, enabling it first. Other
        /// senders, and buttons without a ContextMenu, are ignored.
        /// </summary>
        private void ToolStripButton_Click(object sender, EventArgs e)
        {
            if (sender is TELBEZO.Util.UserControls.WPF.ToolStripButton toolStripButton)
            {
                if (toolStripButton.ContextMenu != null)
                {
                    toolStripButton.ContextMenu.IsEnabled = true;
                    toolStripButton.ContextMenu.PlacementTarget = toolStripButton;
                    toolStripButton.ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
                    toolStripButton.ContextMenu.IsOpen = true;
                }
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
                Commands.Instance.ExceptionHandler.Show(ex, StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5638), null);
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
                Commands.Instance.ExceptionHandler.Show(ex, StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5726), null);
             }
        }

        /// <summary>
        /// Climbs visual parents from the toggled element up to the first DataGridRow and flips
        /// that row's details between Visible and Collapsed. If no row is found, nothing changes.
        /// </summary>
        private void Expander_Toggled(object sender, RoutedEventArgs e)
        {
            var visual = sender as Visual;
            while (visual != null)
            {
                var row = visual as DataGridRow;

                if (row != null)
                {
                    row.DetailsVisibility = row.DetailsVisibility == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible;
                    break;
                }
                visual = VisualTreeHelper.GetParent(visual) as Visual;
            }
        }

        /// <summary>
        /// A positive Delta (wheel up) lowers the requested offset. Example: offset 300 with Delta
        /// 120 requests 180. The event is marked handled only when VerticalOffset differs from the
        /// value read before the request, and any exception, including a null sender, is ignored.
        /// </summary>
        private void ScrollViewer_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            try
            {
                var scrollViewer = sender as ScrollViewer;
                var originalVoffset = scrollViewer.VerticalOffset;
                scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset - e.Delta);
                e.Handled = scrollViewer.VerticalOffset != originalVoffset;
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// SelectionChanged bubbles up from selectors nested in cells. The source check limits
        /// scrolling to the grid's own selection changes.
        /// </summary>
        private void MainDataGrid_SelectionChanged(object sender,
         System.Windows.Controls.SelectionChangedEventArgs e)
        {
            var grid = sender as DataGrid;
            if (e.OriginalSource == grid &&
                grid.SelectedItem != null)
            {
                grid.ScrollIntoView(grid.SelectedItem);
            }
        }

        /// <summary>
        /// Mirrors grid validation onto the selected earthwork set. An Added action records an
        /// error under a fixed key with a message, and a Removed action clears that same key.
        /// Nothing happens when no set is selected.
        /// </summary>
        private void DataGrid_ValidationError(object sender, System.Windows.Controls.ValidationErrorEventArgs e)
        {
            if (ViewModel.SelectedEarthworkSet != null)
            {
                if (e.Action == System.Windows.Controls.ValidationErrorEventAction.Added)
                {
                    ViewModel.SelectedEarthworkSet.AddError(StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5778), StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5794));
                }
                else if (e.Action == System.Windows.Controls.ValidationErrorEventAction.Removed)
                {
                    ViewModel.SelectedEarthworkSet.RemoveError(StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5778));
                }
            }
        }

        /// <summary>
        /// Acts only on the grid whose Name matches the StringDecryptor lookup. The edited cell's
        /// text is applied to every IsSelected RegionWrapper in ItemsSource, under the column's
        /// SortMemberPath. One property name takes the raw text, and all others are parsed as
        /// double. Example: text "abc" on a numeric column throws on the first wrapper, so no
        /// wrapper changes and totals are not refreshed.
        /// </summary>
        private void Datagrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            var dataGrid = sender as DataGrid;
            
            if (dataGrid.Name.Equals(StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5824)) && e.EditingElement.Parent != null)
            {
                try
                {
                    if (e.EditingElement.Parent is DataGridCell cell)
                    {
                        if (cell.Content is TextBox t)
                        {
                            string text = t.Text;

                            // ToList copies the items before filtering. A cast failure on an item
                            // that is not a RegionWrapper lands in the catch below.
                            var selectedItems = dataGrid.ItemsSource.Cast<RegionWrapper>().ToList().Where((r) => r.IsSelected);
                            var propName = e.Column.SortMemberPath;


                            foreach (var regionWrapper in selectedItems)
                            {
                                if (propName.Equals(StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5026)))
                                {
                                    regionWrapper.SetValue(text, propName);
                                }
                                else
                                {
                                    regionWrapper.SetValue(double.Parse(text), propName);
                                }
                            }

                            ViewModel.RefreshTotals(null);
                        }

                    }
                }
                catch (Exception)
                {
                    // ignored
                }
            }

            // Runs whether or not the cell was handled above. BeginInvoke defers the reselection
            // and refocus until the grid has finished ending the edit.
            if (ViewModel.SelectedEarthworkSet != null)
            {
                if (ViewModel.SelectedEarthworkSet.HasErrors)
                {
                    //do not end with focused row in edit mode
                    dataGrid.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        dataGrid.SelectedIndex = e.Row.GetIndex();
                        (e.EditingElement.Parent as UIElement)?.Focus();
                    }));
                }
            }
        }
         
        /// <summary>
        /// The sender's Name picks one of two property names, and any other name leaves propName
        /// empty so nothing is written. IsChecked is a bool?, so an indeterminate box writes null
        /// to each selected region of the selected set.
        /// </summary>
        private void CheckBox_CheckedChanged(object sender, RoutedEventArgs e)
        {
            if (ViewModel.SelectedEarthworkSet != null)
            {
                var checkedComboBox = sender as CheckBox;

                var selectedItems = ViewModel.SelectedEarthworkSet.Regions.Where((r) => r.IsSelected);

                string propName =  string.Empty;

                if (checkedComboBox.Name.Equals(StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5854)))
                {
                    propName = StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5888);
                }
                else if (checkedComboBox.Name.Equals(StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5916)))
                {
                    propName = StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5966);
                }

                if(!string.IsNullOrWhiteSpace(propName))
                {
                    foreach (var regionWrapper in selectedItems)
                    {
                        regionWrapper.SetValue(checkedComboBox.IsChecked, propName);
                    }
                }
            }
        }

        /// <summary>
        /// Only the one matching text box writes a value. Blank text is first replaced with a fixed
        /// fallback string. The parsed depth goes only to selected regions whose
        /// IsOverrideSubgradeDepth is true, and unparseable text changes nothing and shows no
        /// error.
        /// </summary>
        private void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if (ViewModel.SelectedEarthworkSet != null)
            {
                var txtBox = sender as TextBox;

                var selectedItems = ViewModel.SelectedEarthworkSet.Regions.Where((r) => r.IsSelected);

                string propName = string.Empty;

                if (txtBox.Name.Equals(StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6016)))
                {
                    propName = StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6052);
                }

                if (!string.IsNullOrWhiteSpace(propName))
                {
                    if (string.IsNullOrWhiteSpace(txtBox.Text))
                    {
                        txtBox.Text = StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6100);
                    }

                    foreach (var regionWrapper in selectedItems)
                    {
                        if (regionWrapper.IsOverrideSubgradeDepth)
                        {
                            if (double.TryParse(txtBox.Text, out var depth))
                                regionWrapper.SetValue(depth, propName);
                        }
                    }
                }
            }
        }
         
        /// <summary>
        /// Selecting through the dispatcher runs SelectAll after the current focus event has
        /// finished, rather than inside it.
        /// </summary>
        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            var textBox = sender as TextBox;

            textBox.Dispatcher.BeginInvoke(new Action(() => {
                textBox.SelectAll();
            }));
        }

        /// <summary>
        /// Marks the grid's wheel input handled so the grid does not scroll itself, then raises a
        /// copy as a bubbling MouseWheelEvent on the grid's logical parent so an enclosing
        /// ScrollViewer can scroll. If the parent is not a UIElement, the exception is ignored and
        /// the wheel input, already marked handled, goes nowhere.
        /// </summary>
        private void DataGrid_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            try
            {
                e.Handled = true;

                var eventArg = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta)
                {
                    RoutedEvent = MouseWheelEvent,
                    Source = sender
                };

                var parent = ((Control)sender).Parent as UIElement;
                parent.RaiseEvent(eventArg);
            }
            catch
            {
                // ignored
            }
        }

#pragma warning restore
        #endregion
    }
}
