using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Civil.ApplicationServices;
using TELBEZO.CIM.PipePlanner;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.ViewModels;
using TELBEZO.CIM.PipePlanner.Windows;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.ViewModels;
using Path = TELBEZO.CIM.PipePlanner.PipePlanner.SettingsStorage;

namespace TELBEZO.CIM.PipePlanner
{
    /// <summary>
    /// A script for the form.
    /// </summary>
    public partial class PipePlannerEditWindow : IAutoCADAddinWindow
    {
        /// <summary>
        /// Initializes a new PipePlannerEditWindow object.
        /// </summary>
        /// <param name="document">The current document.</param>
        public PipePlannerEditWindow(Document document, CivilDocument civilDocument)
        {
            // Instance is assigned before InitializeComponent, so it already points at this window
            // while the XAML is being built.
            Instance = this;
            this.InitializeComponent();

            // Settings saved under Path.Key replace the defaults. A null result, meaning nothing
            // was loaded, keeps the current settings.
            UserSettings.Default.PipePlannerSettings = PipePlannerTemplate.LoadSavedUserSettings(Path.Key) ?? UserSettings.Default.PipePlannerSettings;
            // Settings stored under Path.HiveKey take priority over Path.Key. Those settings are
            // applied once and then deleted, so later openings read only Path.Key.
            PipePlannerTemplate oldUserSettingsInfo = PipePlannerTemplate.LoadSavedUserSettings(Path.HiveKey);
            if (oldUserSettingsInfo != null)
            {
                UserSettings.Default.PipePlannerSettings = oldUserSettingsInfo;
                PipePlannerTemplate.DeleteDbSummaryInfo(Path.HiveKey);
            }

            // The DataContext must be the ViewModelPipesEdit before any handler runs, because
            // every handler casts DataContext to that type.
            this.DataContext = new ViewModelPipesEdit(document, civilDocument, this);

            ((ViewModelPipesEdit)this.DataContext).CanReady();

            this.PreviewKeyDown += this.Window_PreviewKeyDown;
        }

        /// <summary>
        /// Gets or sets the current instance of the window.
        /// </summary>
        internal static PipePlannerEditWindow Instance { get; set; }

        /// <summary>
        /// Gets the view model of the window.
        /// </summary>
        internal ViewModelPipesEdit ViewModel
        {
            get
            {
                return (ViewModelPipesEdit)this.DataContext;
            }
        }

        /// <summary>
        /// Sets whether the addin is ready.
        /// </summary>
        public bool Ready
        {
            set
            {
                ((ViewModelBase)this.DataContext).Ready = value;
            }
        }

        #region Handlers

        /// <summary>
        /// The event that loads the window.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event arguments for the event.</param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The first template entry is selected before any saved template is applied.
            cmbTemplate.SelectedIndex = 0;
            try
            {
                // The workbook must be locked for every access from this thread. ReleaseLock sits
                // in finally so an exception cannot leave it locked.
                this.wbAllMiddle.GetLock();
                ((ViewModelPipesEdit)this.DataContext).DisplayStartLocations(this.wbAllMiddle);

                ((ViewModelPipesEdit)this.DataContext).FitColumnHeights(this.dgAllTogether);
                ((ViewModelPipesEdit)this.DataContext).AdjustPropertyGridWidth(this.dgAllRight);

                this.wbAllMiddle.ActiveWorkbook.WindowInfo.DisplayWorkbookTabs = false;
                // The sheet is renamed first, because the colouring below looks it up by this
                // exact name.
                this.wbAllMiddle.ActiveWorkbook.ActiveWorksheet.Name = "Middle Workbook";
                ((ViewModelPipesEdit)this.DataContext).FormatAllDataStructureType(this.wbAllMiddle.ActiveWorkbook.ActiveWorksheet);
                ((ViewModelPipesEdit)this.DataContext).ColorCellsRange(this.wbAllMiddle.ActiveWorkbook.Worksheets["Middle Workbook"]);
            }
            finally
            {
                this.wbAllMiddle.ReleaseLock();
            }

            // A missing template folder is created empty, so template files are read only when the
            // folder already existed.
            if (!Directory.Exists(((ViewModelPipesEdit)this.DataContext).TemplateFolderPath))
            {
                Directory.CreateDirectory(((ViewModelPipesEdit)this.DataContext).TemplateFolderPath);
            }
            else
            {
                ((ViewModelPipesEdit)this.DataContext).GetTemplateFiles();
                // The last used template is restored only when one was recorded.
                if (!string.IsNullOrEmpty(UserSettings.Default.CurrentTemplate))
                {
                    ((ViewModelPipesEdit)this.DataContext).SelectedTemplate = UserSettings.Default.CurrentTemplate;
                }
            }

            this.SetDefaultWindowsSizeAndPosition();
            // Handlers are attached only after the size and position are set, so loading does not
            // fire visibility toggles.
            this.expanderParts.Expanded += this.Expander_ExpanderExpandedAndCollapsed;
            this.expanderParts.Collapsed += this.Expander_ExpanderExpandedAndCollapsed;
            this.expanderProperties.Expanded += this.expanderProperties_ExpanderExpandedAndCollapsed;
            this.expanderProperties.Collapsed += this.expanderProperties_ExpanderExpandedAndCollapsed;

            ((ViewModelPipesEdit)this.DataContext).AttachingEvents = false;
            // With the handlers attached and AttachingEvents off, these null-sender calls apply
            // the initial column widths without toggling.
            this.Expander_ExpanderExpandedAndCollapsed(null, null);
            this.expanderProperties_ExpanderExpandedAndCollapsed(null, null);
        }

        /// <summary>
        /// The event that picks parts.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event arguments for the event.</param>
        private void btnPickParts_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ((ViewModelPipesEdit)this.DataContext).StopSearchingProperties();
                // The selection is copied with ToList before GetParts runs, so later changes to
                // the grid do not affect the list passed in.
                IEnumerable<PipeNetworkPart> selectedParts = this.dgAllTogether.SelectedItems.Cast<PipeNetworkPart>();
                ((ViewModelPipesEdit)this.DataContext).GetParts(selectedParts.ToList(), true);
            }
            catch (Exception ex)
            {
                Commands.AddIn.ExceptionHandler.Show(ex);
            }
        }

        /// <summary>
        /// The event that picks all parts.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event arguments for the event.</param>
        private void btnPickAllParts_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ((ViewModelPipesEdit)this.DataContext).StopSearchingProperties();
                // All network elements are taken from the view model, not from the grid selection.
                IEnumerable<PipeNetworkPart> selectedParts = ((ViewModelPipesEdit)this.DataContext).PipeNetworkElements.Cast<PipeNetworkPart>();
                ((ViewModelPipesEdit)this.DataContext).GetParts(selectedParts.ToList(), true);
            }
            catch (Exception ex)
            {
                Commands.AddIn.ExceptionHandler.Show(ex);
            }
        }

        /// <summary>
        /// The event that picks properties.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event arguments for the event.</param>
        private void btnPickProperties_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ((ViewModelPipesEdit)this.DataContext).StopSearchingProperties();
                IEnumerable<PropertyItem> selectedProperties = this.dgAllRight.SelectedItems.Cast<PropertyItem>();
                ((ViewModelPipesEdit)this.DataContext).GetProperties(selectedProperties.ToList());
            }
            catch (Exception ex)
            {
                Commands.AddIn.ExceptionHandler.Show(ex);
            }
        }

        /// <summary>
        /// The event that picks all properties.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event arguments for the event.</param>
        private void btnPickAllProperties_Click(object sender, RoutedEventArgs e)
        {
            ((ViewModelPipesEdit)this.DataContext).UpdateProgressState(-1, ProgressTypes.SearchingProperties, "Search Properties", true, false);
            ((ViewModelPipesEdit)this.DataContext).IsFormEnable = false;
            // The form stays disabled while all properties are added. finally always ends the
            // progress display and enables the form again, even on failure.
            try
            {
                IEnumerable<PropertyItem> allProperties = ((ViewModelPipesEdit)this.DataContext).PropertyItemList.Cast<PropertyItem>();
                ((ViewModelPipesEdit)this.DataContext).GetProperties(allProperties.ToList());
            }
            catch (Exception ex)
            {
                Commands.AddIn.ExceptionHandler.Show(ex);
            }
            finally
            {
                ((ViewModelPipesEdit)this.DataContext).FinishProgress();
                ((ViewModelPipesEdit)this.DataContext).IsFormEnable = true;
            }
        }

        /// <summary>
        /// The event that loads a saved template.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event arguments for the event.</param>
        private void btnLoadSavedTemplate_Click(object sender, RoutedEventArgs e)
        {
            // "None" is the placeholder entry, so loading is refused until a real file is chosen.
            if (string.Equals(((ViewModelPipesEdit)this.DataContext).SelectedTemplate, "None"))
            {
                MessageHandler.ShowMessage("You must select a valid .json file from which to load the template settings.", System.Windows.Forms.MessageBoxIcon.Asterisk);
                return;
            }

            // The expander handlers are detached while the template loads, so expander changes
            // made by the template do not toggle the grid visibility.
            this.expanderParts.Expanded -= this.Expander_ExpanderExpandedAndCollapsed;
            this.expanderParts.Collapsed -= this.Expander_ExpanderExpandedAndCollapsed;
            this.expanderProperties.Expanded -= this.expanderProperties_ExpanderExpandedAndCollapsed;
            this.expanderProperties.Collapsed -= this.expanderProperties_ExpanderExpandedAndCollapsed;

            ((ViewModelPipesEdit)this.DataContext).AttachingEvents = true;
            ((ViewModelPipesEdit)this.DataContext).LoadSavedSettingsTemplate(((ViewModelPipesEdit)this.DataContext).SelectedTemplate);
            ((ViewModelPipesEdit)this.DataContext).AttachingEvents = false;

            this.expanderParts.Expanded += this.Expander_ExpanderExpandedAndCollapsed;
            this.expanderParts.Collapsed += this.Expander_ExpanderExpandedAndCollapsed;
            this.expanderProperties.Expanded += this.expanderProperties_ExpanderExpandedAndCollapsed;
            this.expanderProperties.Collapsed += this.expanderProperties_ExpanderExpandedAndCollapsed;

            // A null sender reapplies the column widths from the view model without toggling
            // visibility.
            this.Expander_ExpanderExpandedAndCollapsed(null, null);
            this.expanderProperties_ExpanderExpandedAndCollapsed(null, null);
        }

        /// <summary>
        /// The event that removes the selected properties.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event arguments for the event.</param>
        private void btnRemoveSelectedProperties_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ((ViewModelPipesEdit)this.DataContext).StopSearchingProperties();
                ((ViewModelPipesEdit)this.DataContext).CheckDataGridForDuplicates(null, false);
            }
            catch (Exception ex)
            {
                Commands.AddIn.ExceptionHandler.Show(ex);
            }
        }

        /// <summary>
        /// The event that removes all the properties.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event arguments for the event.</param>
        private void btnRemoveAllProperties_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ((ViewModelPipesEdit)this.DataContext).StopSearchingProperties();
                // UsedRange is read under the workbook lock, which WithLock releases afterwards.
                this.wbAllMiddle.WithLock(() => ((ViewModelPipesEdit)this.DataContext).CheckDataGridForDuplicates(this.wbAllMiddle.ActiveWorksheet.UsedRange, false));
            }
            catch (Exception ex)
            {
                Commands.AddIn.ExceptionHandler.Show(ex);
            }
        }

        /// <summary>
        /// The event that removes selected parts.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event arguments for the event.</param>
        private void btnRemoveSelectedParts_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ((ViewModelPipesEdit)this.DataContext).StopSearchingProperties();
                ((ViewModelPipesEdit)this.DataContext).RemoveParts(true);
            }
            catch (Exception ex)
            {
                Commands.AddIn.ExceptionHandler.Show(ex);
            }
        }

        /// <summary>
        /// The event that removes all the parts.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event arguments for the event.</param>
        private void btnRemoveAllParts_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // All parts are removed only if CanRemoveAllParts agrees.
                if (((ViewModelPipesEdit)this.DataContext).CanRemoveAllParts())
                {
                    ((ViewModelPipesEdit)this.DataContext).StopSearchingProperties();
                    ((ViewModelPipesEdit)this.DataContext).RemoveParts(false);
                }
            }
            catch (Exception ex)
            {
                Commands.AddIn.ExceptionHandler.Show(ex);
            }
        }

        /// <summary>
        /// The event that displays the options window.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event arguments for the event.</param>
        private void btnOptions_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                OptionsWindow optWindow = new OptionsWindow((ViewModelPipesEdit)this.DataContext, UserSettings.Default.RememberLastWindowSizeAndPosition);
                optWindow.ShowDialog();
            }
            catch (Exception ex)
            {
                Commands.AddIn.ExceptionHandler.Show(ex);
            }
        }

        /// <summary>
        /// Sets the default window's size and position.
        /// </summary>
        private void SetDefaultWindowsSizeAndPosition()
        {
            try
            {
                if (UserSettings.Default.RememberLastWindowSizeAndPosition)
                {
                    if (System.Windows.Forms.Screen.AllScreens.Length == 1 && System.Windows.Forms.Screen.PrimaryScreen != null)
                    {
                        // On a single screen, a saved position is thrown away when it lies
                        // entirely right of the working area or entirely left of zero. For
                        // example, Left 2000 on a 1920-wide area falls back to 200,200.
                        if (UserSettings.Default.Left > System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width || UserSettings.Default.Left + UserSettings.Default.Width < 0)
                        {
                            this.Left = 200;
                            this.Top = 200;
                        }
                        else
                        {
                            // A zero pair is treated as never saved, and the default position is
                            // kept.
                            if (UserSettings.Default.Left != 0 || UserSettings.Default.Top != 0)
                            {
                                this.Left = UserSettings.Default.Left;
                                this.Top = UserSettings.Default.Top;
                            }

                            // A zero width and height is likewise treated as never saved.
                            if (UserSettings.Default.Width != 0 || UserSettings.Default.Height != 0)
                            {
                                this.Width = UserSettings.Default.Width;
                                this.Height = UserSettings.Default.Height;
                            }
                        }
                    }
                    else
                    {
                        // With several screens, the saved position is applied without the
                        // off-screen check.
                        if (UserSettings.Default.Left != 0 || UserSettings.Default.Top != 0)
                        {
                            this.Left = UserSettings.Default.Left;
                            this.Top = UserSettings.Default.Top;
                        }

                        if (UserSettings.Default.Width != 0 || UserSettings.Default.Height != 0)
                        {
                            this.Width = UserSettings.Default.Width;
                            this.Height = UserSettings.Default.Height;
                        }
                    }
                }
                else
                {
                    // When remembering is turned off, the window always opens at 200,200.
                    this.Left = 200;
                    this.Top = 200;
                }
            }
            catch (Exception)
            {
                // Continue...
            }
        }

        /// <summary>
        /// Saves the window settings.
        /// </summary>
        private void SaveWindowSettings()
        {
            try
            {
                // Bounds are stored only in the Normal state, so a maximized or minimized size
                // never overwrites the restored size. Save runs in every state.
                if (this.WindowState == System.Windows.WindowState.Normal)
                {
                    UserSettings.Default.Left = this.Left;
                    UserSettings.Default.Top = this.Top;
                    UserSettings.Default.Width = this.Width;
                    UserSettings.Default.Height = this.Height;
                }

                UserSettings.Default.Save();
            }
            catch (Exception)
            {
                // Continue...
            }
        }

        /// <summary>
        /// The method that is called before the window is closed.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event arguments for the event.</param>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // A disabled window cannot close, so a running operation is never cut off. Closing
                // is cancelled instead.
                if (this.IsEnabled)
                {
                    ((ViewModelPipesEdit)this.DataContext).StopRun();
                    // The run is stopped before the settings are saved, and both happen only when
                    // the window is enabled.
                    this.SaveWindowSettings();
                }
                else
                {
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                Commands.AddIn.ExceptionHandler.Show(ex);
            }
        }

        /// <summary>
        /// Disposes of the form.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event arguments for the event.</param>
        private void Window_Closed(object sender, EventArgs e)
        {
            // Errors thrown while disposing are ignored, so closing always completes.
            try
            {
                ((ViewModelPipesEdit)this.DataContext).Dispose();
            }
            catch
            {
                // Continue...
            }
        }

        /// <summary>
        /// The event that begins the editing of the cell in the spreadsheet.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event arguments for the event.</param>
        private void wbPipesEdit_CellBeginEdit(object sender, SpreadsheetGear.Windows.Controls.CellBeginEditEventArgs e)
        {
            ((ViewModelPipesEdit)this.DataContext).wbPipesEdit_CellBeginEdit(sender, e);
        }

        /// <summary>
        /// The event that ends the editing of the cell in the spreadsheet.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event arguments for the event.</param>
        private void wbPipesEdit_CellEndEdit(object sender, SpreadsheetGear.Windows.Controls.CellEndEditEventArgs e)
        {
            ((ViewModelPipesEdit)this.DataContext).wbPipesEdit_CellEndEdit(sender, e);
        }

        /// <summary>
        /// The event that closes the window.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event arguments for the event.</param>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                Commands.AddIn.ExceptionHandler.Show(ex);
            }
        }

        /// <summary>
        /// The event that opens the context menu of the toolbar button.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event arguments for the event.</param>
        private void toolStripButton_Checked(object sender, RoutedEventArgs e)
        {
            TELBEZO.Util.UserControls.WPF.ToolStripButton btn = sender as TELBEZO.Util.UserControls.WPF.ToolStripButton;

            // The menu opens only from a ToolStripButton that has a context menu.
            if (btn == null || btn.ContextMenu == null)
            {
                return;
            }

            btn.ContextMenu.IsEnabled = true;
            // A left click opens the context menu below the button. Normally only a right click
            // would do this.
            btn.ContextMenu.PlacementTarget = btn;
            btn.ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            btn.ContextMenu.IsOpen = true;
        }

        /// <summary>
        /// The event that deselects cells.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event arguments for the event.</param>
        private void wbPipesEdit_RangeSelectionChanging(object sender, SpreadsheetGear.Windows.Controls.RangeSelectionChangingEventArgs e)
        {
            int maxRowCount = this.wbAllMiddle.ActiveWorksheet.UsedRange.RowCount;
            int maxColumnCount = this.wbAllMiddle.ActiveWorksheet.UsedRange.ColumnCount;

            // Indexes are zero-based and counted from the used range. With 5 used rows, only rows
            // 0 to 4 may be selected. A selection that starts outside this area is moved to row 1,
            // column 0, and the change is cancelled.
            if (e.RangeSelection.Row >= maxRowCount || e.RangeSelection.Column >= maxColumnCount)
            {
               this.wbAllMiddle.ActiveWorksheet.Cells[1, 0].Select();
                e.Cancel = true;
            }

            // A selection that starts inside the used range but runs past its end is also
            // cancelled. For example, row 3 with a count of 4 ends at 7, which is past 5 used
            // rows.
            if (e.RangeSelection.Row + e.RangeSelection.RowCount > this.wbAllMiddle.ActiveWorksheet.UsedRange.RowCount || e.RangeSelection.Column + e.RangeSelection.ColumnCount > this.wbAllMiddle.ActiveWorksheet.UsedRange.ColumnCount)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// The event that displays the context menu of the spreadsheet.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event arguments for the event.</param>
        private void wbPipesEdit_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            ((ViewModelPipesEdit)this.DataContext).DisplayContextMenu(sender, e);
        }

        /// <summary>
        /// The event that handles datagrid sorting.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event arguments for the event.</param>
        private void dataGrid_Sorting(object sender, System.Windows.Controls.DataGridSortingEventArgs e)
        {
            // The event is marked handled so the DataGrid's own sorting never runs. The view model
            // sorts both grids by the header text.
            e.Handled = true;
            // Any direction other than Ascending, including none, becomes Ascending. Ascending
            // becomes Descending.
            System.ComponentModel.ListSortDirection direction = e.Column.SortDirection != System.ComponentModel.ListSortDirection.Ascending ? System.ComponentModel.ListSortDirection.Ascending : System.ComponentModel.ListSortDirection.Descending;
            ((ViewModelPipesEdit)this.DataContext).sortDataGrids(e.Column.Header.ToString(), direction);
            // The new direction is stored on the column so the next click reverses it.
            e.Column.SortDirection = direction;
        }

        /// <summary>
        /// The event that handles keyboard entries on the spreadsheet.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event arguments for the event.</param>
        private void wbPipesEdit_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            e.Handled = ((ViewModelPipesEdit)this.DataContext).SkipKeyBoardKeysOnDataGrids(e);
        }

        /// <summary>
        /// The event that handles keyboard entries on the spreadsheet before they are processed.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event arguments for the event.</param>
        private void dataGrid_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            e.Handled = ((ViewModelPipesEdit)this.DataContext).SkipKeyBoardKeysOnDataGrids(e);
        }

        /// <summary>
        /// The event that handles keyboard entries on the window.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event arguments for the event.</param>
        private void Window_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // While the form is disabled, every key only shows this message, and Escape does not
            // close the window.
            if (((ViewModelPipesEdit)this.DataContext).IsFormEnable == false)
            {
                MessageHandler.ShowMessage("To be able to work, wait until the changes made are saved in the planner.", System.Windows.Forms.MessageBoxIcon.Asterisk);
                return;
            }

            // Escape closes the window only when no grid function is being edited, so it can still
            // cancel a cell edit.
            if (e.Key == Key.Escape && !((ViewModelPipesEdit)this.DataContext).IsGridFunctionsEditing)
            {
                this.Close();
            }
        }

        /// <summary>
        /// The event that shows or hides the parts grid.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event arguments for the event.</param>
        private void Expander_ExpanderExpandedAndCollapsed(object sender, RoutedEventArgs e)
        {
            if (this.DataContext == null)
            {
                return;
            }

            // MinWidth is cleared first so the parts column can shrink when it collapses. The
            // splitter drag sets it again.
            this.partsGridColumn.MinWidth = 0;
            // Only a real expander event toggles visibility. A null sender just recalculates the
            // widths.
            if (sender != null)
            {
                ((ViewModelPipesEdit)this.DataContext).PartsGridVisibility = ((ViewModelPipesEdit)this.DataContext).PartsGridVisibility == System.Windows.Visibility.Visible ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
            }

            this.AdjustGridColumnsWidth();
        }

        /// <summary>
        /// The event that shows or hides the properties grid.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event arguments for the event.</param>
        private void expanderProperties_ExpanderExpandedAndCollapsed(object sender, RoutedEventArgs e)
        {
            if (this.DataContext == null)
            {
                return;
            }

            if (sender != null)
            {
                ((ViewModelPipesEdit)this.DataContext).PropertiesGridVisibility = ((ViewModelPipesEdit)this.DataContext).PropertiesGridVisibility == System.Windows.Visibility.Visible ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
            }

            this.AdjustGridColumnsWidth();
        }

        /// <summary>
        /// Adjusts the width of the grid's columns.
        /// </summary>
        private void AdjustGridColumnsWidth()
        {
            this.grdAllTogether.ColumnDefinitions[0].Width = ((ViewModelPipesEdit)this.DataContext).PartsGridColumnDefinition;
            this.grdAllTogether.ColumnDefinitions[3].Width = ((ViewModelPipesEdit)this.DataContext).PropertiesGridColumnDefinition;
        }

        /// <summary>
        /// Sets the minimum and maximum width of the parts column.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event arguments for the event.</param>
        private void grdSplitter_DragCompleted(object sender, System.Windows.Controls.Primitives.DragCompletedEventArgs e)
        {
            if (((ViewModelPipesEdit)this.DataContext).IsPartsGridExpanded)
            {
                // An expanded parts grid keeps at least 250 pixels. A collapsed one keeps 25,
                // enough for its expander.
                this.partsGridColumn.MinWidth = 250;
            }
            else
            {
                this.partsGridColumn.MinWidth = 25;
            }

            // The parts column leaves room for the other columns. At an ActualWidth of 1200,
            // MaxWidth is 1200 - 240 - 100 = 860.
            this.partsGridColumn.MaxWidth = this.ActualWidth - 240 - 100;
        }

        /// <summary>
        /// The event that checks the values typed into the spreadsheet.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event arguments for the event.</param>
        private void wbPipesEdit_Calculate(object sender, SpreadsheetGear.Windows.Controls.CalculateEventArgs e)
        {
            try
            {
                this.wbAllMiddle.GetLock();
                // The undo text is used to tell a typed value apart from other recalculations.
                // Only edits whose undo text contains "in cell" are checked.
                if (this.wbAllMiddle.ActiveCommandManager.UndoDisplayText.Replace("Typing ", string.Empty).Contains("in cell"))
                {
                    // A typed value that lands in a column rejected by CheckIfRangeIsInColumn is
                    // undone at once. The return still passes through finally, so the lock is
                    // always released.
                    if (((ViewModelPipesEdit)this.DataContext).CheckIfRangeIsInColumn(this.wbAllMiddle.RangeSelection))
                    {
                        this.wbAllMiddle.ActiveCommandManager.Undo();
                        return;
                    }

                    ((ViewModelPipesEdit)this.DataContext).ChangeColorWhenTypingValue(this.wbAllMiddle.RangeSelection);
                }

            }
            finally
            {
                this.wbAllMiddle.ReleaseLock();
            }
        }

        /// <summary>
        /// The event that that allows for resizing the width of the columns.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event arguments for the event.</param>
        private void grdSplitter_DragStarted(object sender, System.Windows.Controls.Primitives.DragStartedEventArgs e)
        {
            if (!((ViewModelPipesEdit)this.DataContext).IsPartsGridExpanded)
            {
                // Dragging is left unhandled when the parts grid is collapsed.
                e.Handled = false;
            }
        }

        /// <summary>
        /// The event that focuses the workbook when loaded.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event arguments for the event.</param>
        private void Window_ContentRendered(object sender, EventArgs e)
        {
            ((ViewModelPipesEdit)this.DataContext).CheckRunOnce();
            // Focus goes to the workbook only after the content has rendered, once the one-time
            // check has run.
            this.wbAllMiddle.Focus();
        }

        /// <summary>
        /// The event that exports the pipe sheet.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event arguments for the event.</param>
        private void btnExportPipeSheet_Click(object sender, RoutedEventArgs e)
        {
            this.SelectExportStartingCell(true, ((ViewModelPipesEdit)this.DataContext).PipeSheetName);
        }

        /// <summary>
        /// The event that exports the structure sheet.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event arguments for the event.</param>
        private void btnExportStructureSheet_Click(object sender, RoutedEventArgs e)
        {
            this.SelectExportStartingCell(false, ((ViewModelPipesEdit)this.DataContext).StructureSheetName);
        }

        /// <summary>
        /// Opens the window for selecting the cells.
        /// </summary>
        /// <param name="isPipe">The pipe is chosen when this value is true.</param>
        /// <param name="sheetName">The excel spreadsheet name.</param>
        private void SelectExportStartingCell(bool isPipe, string sheetName)
        {
            SelectExportStartingCellWindow selectCells = new SelectExportStartingCellWindow(isPipe, ((ViewModelPipesEdit)this.DataContext).ExcelExportFilePath, sheetName);
            selectCells.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            // The window is maximized once its handle exists, before it is first shown.
            selectCells.SourceInitialized += (s, a) => { selectCells.WindowState = System.Windows.WindowState.Maximized; };
            // ShowDialog returns a nullable bool, and Value reads it. Only an accepted dialog
            // changes the start cell. A cancelled dialog keeps the old one.
            if (selectCells.ShowDialog().Value)
            {
                if (isPipe)
                {
                    ((ViewModelPipesEdit)this.DataContext).PipeStartCell = selectCells.PipeStartCell;
                }
                else
                {
                    ((ViewModelPipesEdit)this.DataContext).StructureStartCell = selectCells.StructureStartCell;
                }
            }
        }

        /// <summary>
        /// The event that filters the properties by the typed text.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event arguments for the event.</param>
        private void textBoxFilter_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            System.Windows.Controls.TextBox textBox = (System.Windows.Controls.TextBox)sender;
            var filterText = textBox.Text.ToUpper();

            if (this.dgAllRight != null)
            {
                System.ComponentModel.ICollectionView cv = System.Windows.Data.CollectionViewSource.GetDefaultView(this.dgAllRight.ItemsSource);
                if (cv != null)
                {
                    if (string.IsNullOrWhiteSpace(filterText))
                    {
                        // Empty or whitespace-only text removes the filter and shows every
                        // property.
                        cv.Filter = null;
                    }
                    else
                    {
                        cv.Filter = o =>
                        {
                            var invoice = o as PropertyItem;
                            // The match ignores case because both the name and the text are
                            // upper-cased. Any name containing the text is kept.
                            return invoice.Name.ToUpper().StartsWith(filterText) || invoice.Name.ToUpper().Contains(filterText);
                        };
                    }
                }
            }
        }

        /// <summary>
        /// The event to validate the text of the textbox when typing.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event arguments for the event.</param>
        private void TextBoxValidatingText_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            // Marking input as handled discards characters that TextIsValid rejects.
            e.Handled = !((ViewModelPipesEdit)this.DataContext).TextIsValid(e.Text);
        }

        /// <summary>
        /// The event to validate the text of the textbox when pasting.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event arguments for the event.</param>
        private void TextBoxValidatingText_Pasting(object sender, System.Windows.DataObjectPastingEventArgs e)
        {
            // Only string data can be pasted, and it must pass the same check as typed text. Any
            // other data format is refused.
            if (e.DataObject.GetDataPresent(typeof(String)))
            {
                string text = (string)e.DataObject.GetData(typeof(string));

                if (!((ViewModelPipesEdit)this.DataContext).TextIsValid(text))
                {
                    e.CancelCommand();
                }
            }
            else
            {
                e.CancelCommand();
            }
        }
        #endregion
    }
}
