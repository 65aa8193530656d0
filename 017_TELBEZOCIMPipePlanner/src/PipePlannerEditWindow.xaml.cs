using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.Civil.ApplicationServices;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Extension;
using TELBEZO.CIM.PipePlanner.ViewModels;
using TELBEZO.CIM.PipePlanner.Windows;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.Views.UserControls;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Controls;
using Window = System.Windows.Window;

namespace TELBEZO.CIM.PipePlanner
{
    /// <summary>
    /// Interaction logic for PipePlannerEditWindow.xaml
    /// </summary>
    public partial class PipePlannerEditWindow : Window, IAutoCADAddinWindow
    {
        #region Fields and Properties

        /// <summary>
        /// Set in the constructor, so it always refers to the most recently constructed window.
        /// </summary>
        internal static PipePlannerEditWindow Instance { get; set; }

        /// <summary>
        /// This is null until the constructor assigns DataContext, which is why the expander
        /// handlers check for null.
        /// </summary>
        internal ViewModelPipesEdit ViewModelPipesEdit => (ViewModelPipesEdit)DataContext;

        #endregion

        #region Constructors

        public PipePlannerEditWindow(Document document, CivilDocument civilDocument)
        {            
            Instance = this;
            InitializeComponent();

            // If Backup Save exists from last CAD session, reload it
            UserSettings.Default.PipePlannerSettings = PipePlannerTemplate.LoadSavedUserSettings(PipePlanner.PPAutoCadStorageBag.Key) ?? UserSettings.Default.PipePlannerSettings;
            // Settings are loaded in two steps. First the Key entry is loaded, and the existing
            // settings are kept if it returns null. Then the HiveKey entry, when present,
            // overrides it and is deleted right away. It is therefore applied to one window open
            // only.
            var autoCadSettings = PipePlannerTemplate.LoadSavedUserSettings(PipePlanner.PPAutoCadStorageBag.HiveKey);
            if (autoCadSettings is not null)
            {
                UserSettings.Default.PipePlannerSettings = autoCadSettings;
                PipePlannerTemplate.DeleteDbSummaryInfo(PipePlanner.PPAutoCadStorageBag.HiveKey);
            }

            DataContext = new ViewModelPipesEdit(document, civilDocument, this);
            ViewModelPipesEdit.Initialize();
            // The Enter key closes the window unless either the gravity or the pressure
            // spreadsheet is editing a cell, so Enter still commits a cell edit. While the form is
            // disabled, every key press shows the wait message instead.
            PreviewKeyDown += (s, e) => 
            {
                if (ViewModelPipesEdit.IsFormEnable)
                {
                    if (e.Key == Key.Enter && !ViewModelPipesEdit.IsSpreadsheetInCellEditMode && !ViewModelPipesEdit.PressureNetworkEditUserControlViewModel.IsSpreadsheetInCellEditMode)
                    {
                        Close();
                    }
                }
                else
                {
                    MessageHandler.ShowMessage("Please wait to complete action on form to close");
                }
            };
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Write-only; the value is forwarded to the view model.
        /// </summary>
        public bool Ready
        {
            set => ViewModelPipesEdit.Ready = value;
        }

        #endregion

        #region Methods

        /// <summary>
        /// WindowLoaded is used to Set the initial selected index for the
        /// Template dropdown form.
        /// </summary>
        /// <param name="sender">The updated <see cref="object"/>.</param>
        /// <param name="e">The original <see cref="RoutedEventArgs"/>.</param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            cmbTemplate.SelectedIndex = 0;
            try
            {
                // All workbook access here is done inside the SpreadsheetGear lock. The finally
                // block releases it even if header binding fails.
                WbAllMiddle.GetLock();
                ViewModelPipesEdit.WbViewParts = WbAllMiddle;
                ViewModelPipesEdit.DataGridParts = DgAllTogether;
                ViewModelPipesEdit.DataGridProperties = dgAllRight;

                // The sheet is renamed "All" before it is looked up by that name two lines below,
                // so these steps must stay in this order.
                WbAllMiddle.ActiveWorkbook.WindowInfo.DisplayWorkbookTabs = false;

                WbAllMiddle.ActiveWorkbook.ActiveWorksheet.Name = "All";
                ViewModelPipesEdit.BindDefaultWorkBookHeaders(WbAllMiddle.ActiveWorkbook.ActiveWorksheet);
                ViewModelPipesEdit.WorkSheetAll = WbAllMiddle.ActiveWorkbook.Worksheets["All"];
            }
            finally
            {
                WbAllMiddle.ReleaseLock();
            }

            // A folder that does not exist yet cannot hold templates, so the template list is only
            // refreshed when the folder was already there. Failures to create it are ignored, and
            // the window opens without templates.
            if (!System.IO.Directory.Exists(ViewModelPipesEdit.TemplateFolderPath))
            {
                try
                {
                    System.IO.Directory.CreateDirectory(ViewModelPipesEdit.TemplateFolderPath);
                }
                catch
                {
                     // Ignored //
                }
            }
            else
            {
                ViewModelPipesEdit.UpdateTemplateFilesCollection();
                if (!string.IsNullOrEmpty(UserSettings.Default.CurrentTemplate))
                {
                    ViewModelPipesEdit.SelectedTemplate = UserSettings.Default.CurrentTemplate;
                }
            }
            LoadAndApplyUserSettings();

            expanderParts.Expanded += Expander_PartsExpandedCollapsed;
            expanderParts.Collapsed += Expander_PartsExpandedCollapsed;
            expanderProperties.Expanded += Expander_PropertiesExpandedCollapsed;
            expanderProperties.Collapsed += Expander_PropertiesExpandedCollapsed;

            // The expander handlers are attached only after the saved settings are applied, so
            // restoring them does not toggle panel visibility. The calls with a null sender only
            // reset the column widths.
            ViewModelPipesEdit.OnInitialLoad = false;
            Expander_PartsExpandedCollapsed(null, null);
            Expander_PropertiesExpandedCollapsed(null, null);
        }

        /// <summary>
        /// Binds the highlighted selected <see cref="Classes.PipeNetworkPart"/>'s
        /// to the <see cref="ViewModelPipesEdit.WbViewParts"/>.
        /// </summary>
        /// <param name="sender">The updated <see cref="object"/>.</param>
        /// <param name="e">The original <see cref="RoutedEventArgs"/>.</param>
        private void BindHighlightedItemToWorkBook(object sender, RoutedEventArgs e)
        {
            try
            {
                // The workbook view's edit is ended before parts are added, and the same step
                // comes first in the other move handlers.
                ViewModelPipesEdit.WbViewParts.EndEditWorkbookView();

                // The cast throws if a selected row is not a PipeNetworkPart. The catch below
                // reports it.
                var selectedItems = DgAllTogether.SelectedItems.Cast<Classes.PipeNetworkPart>();
                ViewModelPipesEdit.AddPartsToWorkBook(selectedItems.ToList(), true);
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "Unable to move selected parts,");
            }
        }

        /// <summary>
        /// Binds the all <see cref="Classes.PipeNetworkPart"/>'s to the <see cref="ViewModelPipesEdit.WbViewParts"/>.
        /// </summary>
        /// <param name="sender">The updated <see cref="object"/>.</param>
        /// <param name="e">The original <see cref="RoutedEventArgs"/>.</param>
        private void BindAllItemsToWorkBook(object sender, RoutedEventArgs e)
        {
            try
            {
                ViewModelPipesEdit.WbViewParts.EndEditWorkbookView();

                var selectedItems = ViewModelPipesEdit.PipeNetworkElements.Cast<Classes.PipeNetworkPart>();
                ViewModelPipesEdit.AddPartsToWorkBook(selectedItems.ToList(), true);
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "Unable to move parts,");
            }
        }

        /// <summary>
        /// Binds the highlighted selected <see cref="PropertyItem"/>'s to
        /// the <see cref="ViewModelPipesEdit.WbViewParts"/>.
        /// </summary>
        /// <param name="sender">The updated <see cref="object"/>.</param>
        /// <param name="e">The original <see cref="RoutedEventArgs"/>.</param>
        private void BindHighlightedPropertyItemToWorkBook(object sender, RoutedEventArgs e)
        {
            try
            {
                ViewModelPipesEdit.WbViewParts.EndEditWorkbookView();

                var selectedItems = dgAllRight.SelectedItems.Cast<PropertyItem>();
                ViewModelPipesEdit.AddPropertiesToWorkBook(selectedItems.ToList());
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "Unable to move selected properties,");
            }
        }

        /// <summary>
        /// Binds the all <see cref="PropertyItem"/>'s to the <see cref="ViewModelPipesEdit.WbViewParts"/>.
        /// </summary>
        /// <param name="sender">The updated <see cref="object"/>.</param>
        /// <param name="e">The original <see cref="RoutedEventArgs"/>.</param>
        private void BindAllPropertyItemsToWorkBook(object sender, RoutedEventArgs e)
        {
            ViewModelPipesEdit.UpdateProgressState(-1, "Moving properties", "Please wait..");
            // The form is disabled while all properties are moved. The finally block re-enables it
            // and ends the progress even if the move fails.
            ViewModelPipesEdit.IsFormEnable = false;

            try
            {
                var selectedItems = ViewModelPipesEdit.PropertyItemList.Cast<PropertyItem>();
                ViewModelPipesEdit.AddPropertiesToWorkBook(selectedItems.ToList());
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "Unable to move properties,");
            }
            finally
            {
                ViewModelPipesEdit.FinishProgress();
                ViewModelPipesEdit.IsFormEnable = true;
            }
        }

        /// <summary>
        /// LoadTemplateClicked is used to load the current Template
        /// selected by the user.
        /// </summary>
        /// <param name="sender">The updated <see cref="object"/>.</param>
        /// <param name="e">The original <see cref="RoutedEventArgs"/>.</param>
        private void BtnLoadTepmlate_Click(object sender, RoutedEventArgs e)
        {
            // "<New File>" is the placeholder entry in the template list and has no file behind
            // it.
            if (string.Equals(ViewModelPipesEdit.SelectedTemplate, "<New File>"))
            {
                MessageHandler.ShowMessage("Select a template");
                return;
            }

            // The handlers are detached while the template loads, and OnInitialLoad is set, so
            // visibility changes made by the load are not toggled a second time. Afterwards they
            // are reattached, and the widths are reset once from the loaded state.
            expanderParts.Expanded -= Expander_PartsExpandedCollapsed;
            expanderParts.Collapsed -= Expander_PartsExpandedCollapsed;
            expanderProperties.Expanded -= Expander_PropertiesExpandedCollapsed;
            expanderProperties.Collapsed -= Expander_PropertiesExpandedCollapsed;

            ViewModelPipesEdit.OnInitialLoad = true;
            ViewModelPipesEdit.LoadTemplateDataFromJsonFile(ViewModelPipesEdit.SelectedTemplate);
            ViewModelPipesEdit.OnInitialLoad = false;

            expanderParts.Expanded += Expander_PartsExpandedCollapsed;
            expanderParts.Collapsed += Expander_PartsExpandedCollapsed;
            expanderProperties.Expanded += Expander_PropertiesExpandedCollapsed;
            expanderProperties.Collapsed += Expander_PropertiesExpandedCollapsed;
            Expander_PartsExpandedCollapsed(null, null);
            Expander_PropertiesExpandedCollapsed(null, null);
        }

        /// <summary>
        /// Binds Selected Properties back to the all properties grid
        /// and removes it from the <see cref="WorkbookView"/>.
        /// </summary>
        /// <param name="sender">The updated <see cref="object"/>.</param>
        /// <param name="e">The original <see cref="RoutedEventArgs"/>.</param>
        private void BindSelectedWBVPropertyBackToGrid(object sender, RoutedEventArgs e)
        {
            try
            {
                ViewModelPipesEdit.WbViewParts.EndEditWorkbookView();
                ViewModelPipesEdit.RemovePropertyItemsFromWorkbookView(null, false);

            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "Unable to move selected properties,");
            }
        }

        /// <summary>
        /// Binds all Properties back to the all properties grid
        /// and removes it from the <see cref="WorkbookView"/>.
        /// </summary>
        /// <param name="sender">The updated <see cref="object"/>.</param>
        /// <param name="e">The original <see cref="RoutedEventArgs"/>.</param>
        private void BindAllWBVPropertyBackToGrid(object sender, RoutedEventArgs e)
        {
            try
            {
                ViewModelPipesEdit.WbViewParts.EndEditWorkbookView();
                WbAllMiddle.WithLock(() =>
                {
                    ViewModelPipesEdit.RemovePropertyItemsFromWorkbookView(WbAllMiddle.ActiveWorksheet.UsedRange, false);
                });
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "Unable to move properties,");
            }
        }

        /// <summary>
        /// BindSelectedItemBackToAllGrid is used to remove the HighlightedItem from the
        /// AllTogether collection used to display the data grid, and place it back into
        /// the AllTogether grid.
        /// </summary>
        /// <param name="sender">The updated <see cref="object"/>.</param>
        /// <param name="e">The original <see cref="RoutedEventArgs"/>.</param>
        private void BindSelectedItemBackToAllGrid(object sender, RoutedEventArgs e)
        {
            try
            {
                ViewModelPipesEdit.WbViewParts.EndEditWorkbookView();

                ViewModelPipesEdit.RemovePartsFromMiddleGrid(true);
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "Unable to move selected parts,");
            }
        }

        /// <summary>
        /// BindAllItemBackToAllGrid is used to remove all the items from the
        /// AllTogether collection used to display the data grid, and place it back into
        /// the AllTogether grid.
        /// </summary>
        /// <param name="sender">The updated <see cref="object"/>.</param>
        /// <param name="e">The original <see cref="RoutedEventArgs"/>.</param>
        private void BindAllItemBackToAllGrid(object sender, RoutedEventArgs e)
        {
            try
            {
                // An empty workbook has nothing to move back, so the view model is not called.
                if (ViewModelPipesEdit.WbViewParts.HasAnyRows())
                {
                    ViewModelPipesEdit.WbViewParts.EndEditWorkbookView();

                    ViewModelPipesEdit.RemovePartsFromMiddleGrid(false);
                }
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "Unable to move parts,");
            }
        }

        private void TsbOptions_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var window = new OptionsWindow(ViewModelPipesEdit, UserSettings.Default.RememberLastWindowSizeAndPosition);
                window.ShowDialog();
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "showing the options for this application");
            }
        }

        private void LoadAndApplyUserSettings()
        {
            try
            {
                if (UserSettings.Default.RememberLastWindowSizeAndPosition)
                {
                    // Handle the case in which the user has unplugged a second monitor, thereby loading the app off screen //
                    if (System.Windows.Forms.Screen.AllScreens.Length == 1)
                    {
                        if (System.Windows.Forms.Screen.PrimaryScreen != null)
                        {
                            if (UserSettings.Default.Left > System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width || UserSettings.Default.Left + UserSettings.Default.Width < 0)
                            {
                                Left = 200;
                                Top = 200;
                                return;
                            }
                        }
                    }

                    // Otherwise, load the Top and Left settings normally //
                    if (UserSettings.Default.Left != 0.0d || UserSettings.Default.Top != 0.0d)
                    {
                        Left = UserSettings.Default.Left;
                        Top = UserSettings.Default.Top;
                    }

                    // Both Width and Height are applied when either of them is non-zero.
                    if (UserSettings.Default.Width != 0 || UserSettings.Default.Height != 0)
                    {
                        Width = UserSettings.Default.Width;
                        Height = UserSettings.Default.Height;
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
                 // Ignore //
            }
        }

        private void SaveUserSettings()
        {
            try
            {
                // The bounds are stored only in the Normal state, so maximized or minimized bounds
                // are never saved as the restore size. The settings themselves are saved in every
                // state.
                if (WindowState == WindowState.Normal)
                {
                    UserSettings.Default.Left = Left;
                    UserSettings.Default.Top = Top;
                    UserSettings.Default.Width = Width;
                    UserSettings.Default.Height = Height;
                }

                UserSettings.Default.Save();
            }
            catch (Exception)
            {
                 // Just eat it //
            }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                // A disabled window refuses to close, and the session is not saved in that case.
                if (IsEnabled)
                {
                    ViewModelPipesEdit.SaveSession();
                    SaveUserSettings();
                }
                else
                {
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "shutting down the main window");
            }
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            try
            {
                // Clean up my CAD references so nothing stays alive in memory! //
                ViewModelPipesEdit.Dispose();
            }
            catch
            {
                 // Just eat it as we're closing down //
            }
        }

        private void WbAllMiddle_CellBeginEdit(object sender, CellBeginEditEventArgs e)
        {
            ViewModelPipesEdit.HandleCellBeginEdit(sender, e);
        }

        private void WbAllMiddle_CellEndEdit(object sender, CellEndEditEventArgs e)
        {
            ViewModelPipesEdit.HandleCellEndEdit(sender, e);
        }

        private void TsmiExit_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "exiting this application");
            }
        }

        private void TsmMain_Click(object sender, RoutedEventArgs e)
        {
            var tsb = sender as ToolStripButton;
            if (tsb is not null && tsb.ContextMenu is not null)
            {
                tsb.ContextMenu.IsEnabled = true;
                tsb.ContextMenu.PlacementTarget = tsb;
                tsb.ContextMenu.Placement = PlacementMode.Bottom;
                tsb.ContextMenu.IsOpen = true;
            }
        }

        private void WbAllMiddle_RangeSelectionChanging(object sender, RangeSelectionChangingEventArgs e)
        {
            // Selection indices are zero-based and are compared against the used range's counts.
            // For example, with 5 used rows (header plus 4 parts), clicking row 5 moves the
            // selection to Cells[1, 0], the first cell below the header, and the click is
            // cancelled.
            var totalUsedRow = WbAllMiddle.ActiveWorksheet.UsedRange.RowCount;
            var totalUsedColumn = WbAllMiddle.ActiveWorksheet.UsedRange.ColumnCount;
            // Validations for range selction within the used range
            if (e.RangeSelection.Row >= totalUsedRow || e.RangeSelection.Column >= totalUsedColumn)
            {
                WbAllMiddle.ActiveWorksheet.Cells[1, 0].Select();
                e.Cancel = true;
            }
            // Validations for multiple range selction within the used range
            if (e.RangeSelection.Row + e.RangeSelection.RowCount > WbAllMiddle.ActiveWorksheet.UsedRange.RowCount
                || e.RangeSelection.Column + e.RangeSelection.ColumnCount > WbAllMiddle.ActiveWorksheet.UsedRange.ColumnCount)
            {
                e.Cancel = true;
            }
        }

        private void WbAllMiddle_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            ViewModelPipesEdit.OnMouseRightButtonUp(sender, e);
        }

        /// <summary>
        /// DataGrid sorting
        /// </summary>
        /// <param name="sender">The updated <see cref="object"/>.</param>
        /// <param name="e">The original <see cref="DataGridSortingEventArgs"/>.</param>
        private void DgAllTogether_Sorting(object sender, DataGridSortingEventArgs e)
        {
            // Handled stops the DataGrid's own sort; the view model sorts the collection by the
            // header text instead. A column that is unsorted or descending becomes ascending, and
            // an ascending one becomes descending.
            e.Handled = true;
            var direction = (e.Column.SortDirection != System.ComponentModel.ListSortDirection.Ascending) ? System.ComponentModel.ListSortDirection.Ascending : System.ComponentModel.ListSortDirection.Descending;
            ViewModelPipesEdit.SortDataGridPipeNetworkElementsByName(e.Column.Header.ToString(), direction);
            // The column's direction is set after sorting so the header arrow matches the new
            // order.
            e.Column.SortDirection = direction;
        }

        /// <summary>
        /// Key down call to support user input to the cell
        /// </summary>
        /// <param name="sender">The updated <see cref="object"/>.</param>
        /// <param name="e">The original <see cref="KeyEventArgs"/>.</param>
        private void WbAllMiddle_KeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = ViewModelPipesEdit.OnMiddleGridCellKeyDown(e);
        }

        /// <summary>
        /// Key down call to support user input to the cell
        /// </summary>
        /// <param name="sender">The updated <see cref="object"/>.</param>
        /// <param name="e">The original <see cref="KeyEventArgs"/>.</param>
        private void WbAllMiddle_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Preview and bubbling key events go to the same view model handler. A key it leaves
            // unhandled in preview reaches it again in KeyDown.
            e.Handled = ViewModelPipesEdit.OnMiddleGridCellKeyDown(e);
        }

        /// <summary>
        /// Event method to allow the user to Hide/Show the parts and properties grids
        /// by resizing the column in which the grid element is located.
        /// </summary>
        /// <param name="sender">The expander, or null when only the column widths are reset.</param>
        /// <param name="e">Not used.</param>
        private void Expander_PartsExpandedCollapsed(object? sender, RoutedEventArgs? e)
        {
            if (ViewModelPipesEdit is null)
            {
                return;
            }

            // MinWidth is cleared so the column can shrink while the parts panel is collapsed.
            // GridSplitter_DragCompleted sets it again.
            partsGridColumn.MinWidth = 0;
            if (sender is not null)
            {
                // Visibility is toggled only for a real expander event. A null sender just
                // reapplies the widths.
                ViewModelPipesEdit.PartsGridVisibility = ViewModelPipesEdit.PartsGridVisibility == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible;
            }

            ResetPartsAndPropertiesGridColumnWidth();
        }

        /// <summary>
        /// Event method to allow the user to Hide/Show the parts and properties grids
        /// by resizing the column in which the grid element is located.
        /// </summary>
        /// <param name="sender">The expander, or null when only the column widths are reset.</param>
        /// <param name="e">Not used.</param>
        private void Expander_PropertiesExpandedCollapsed(object? sender, RoutedEventArgs? e)
        {
            if (ViewModelPipesEdit is null)
            {
                return;
            }

            if (sender is not null)
            {
                ViewModelPipesEdit.PropertiesGridVisibility = ViewModelPipesEdit.PropertiesGridVisibility == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible;
            }

            ResetPartsAndPropertiesGridColumnWidth();
        }

        private void ResetPartsAndPropertiesGridColumnWidth()
        {
            // Column 0 holds the parts panel and column 3 the properties panel, as laid out in the
            // XAML.
            grdAllTogether.ColumnDefinitions[0].Width = ViewModelPipesEdit.PartsGridColumnDefinition;
            grdAllTogether.ColumnDefinitions[3].Width = ViewModelPipesEdit.PropertiesGridColumnDefinition;
        }

        private void GridSplitter_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            // The minimum width depends on whether the parts panel is expanded: 250 when expanded,
            // 25 when collapsed.
            if (ViewModelPipesEdit.IsPartsGridExpanded)
            {
                partsGridColumn.MinWidth = 250;
            }
            else
            {
                partsGridColumn.MinWidth = 25;
            }

            // Space is kept for the other columns. For example, a 1200 px window caps the parts
            // column at 1200 - 240 - 100 = 860.
            partsGridColumn.MaxWidth = ActualWidth - 240 - 100;
        }

        private void WbAllMiddle_Calculate(object sender, CalculateEventArgs e)
        {
            try
            {
                WbAllMiddle.GetLock();
                // Spaces are removed before the match, so both "Auto Fill" and "AutoFill" undo
                // texts are recognized. A fill is either undone or pushed into the data table. It
                // is never left only in the sheet.
                if (WbAllMiddle.ActiveCommandManager.UndoDisplayText.Replace(" ", "").Contains("AutoFill"))
                {
                    if (ViewModelPipesEdit.ShouldUndoAutoFill(WbAllMiddle.RangeSelection))
                    {
                        WbAllMiddle.ActiveCommandManager.Undo();
                    }
                    else
                    {
                        ViewModelPipesEdit.UpdateDataTable(WbAllMiddle.RangeSelection);
                    }
                }
            }
            finally
            {
                WbAllMiddle.ReleaseLock();
            }
        }

        private void GridSplitter_DragStarted(object sender, DragStartedEventArgs e)
        {
            if (!ViewModelPipesEdit.IsPartsGridExpanded)
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Event handler, used to load previous session when tag is available
        /// and currently using CAD at the time.  
        /// </summary>
        /// <param name="sender">Not used.</param>
        /// <param name="e">Not used.</param>
        private void Window_ContentRendered(object sender, EventArgs e)
        {
            // The previous session is restored only after the first render.
            ViewModelPipesEdit.LoadPreviousSession();
            WbAllMiddle.Focus();

            // RangeChanged is subscribed only after the session is loaded, so the load itself
            // raises no range changes into the handlers. The gravity and pressure workbooks share
            // this handler.
            ViewModelPipesEdit.WbViewParts.RangeChanged += WbAllMiddle_RangeChanged;
            ViewModelPipesEdit.PressureNetworkEditUserControlViewModel.WbViewParts.RangeChanged += WbAllMiddle_RangeChanged;
        }

        /// <summary>
        /// The button Tag values "Pipes" and "Structures" come from the XAML and are compared in
        /// ShowSelectExportStartingCellWindow.
        /// </summary>
        private void SelectPipesStartCell_Click(object sender, RoutedEventArgs e) => ShowSelectExportStartingCellWindow(ViewModelPipesEdit.PipeSheetName, btnPipesStartCell.Tag.ToString());

        private void SelectStructureStartCell_Click(object sender, RoutedEventArgs e)
            => ShowSelectExportStartingCellWindow(ViewModelPipesEdit.StructureSheetName, btnAllOrStructureStartCell.Tag.ToString());

        /// <summary>
        /// Event method to show the Selct Export Starting Cell window.
        /// </summary>
        /// <param name="sheetName">Contains the name of the current worksheet or active worksheet.</param>
        /// <param name="tag">Contains the pipes or structure parts tag.</param>
        private void ShowSelectExportStartingCellWindow(string sheetName, string tag)
        {
            var SelectCells = new SelectExportStartingCellWindow(ViewModelPipesEdit.ExcelExportFilePath, sheetName)
            {
                WindowStartupLocation = WindowStartupLocation.CenterScreen
            };
            // The window is maximized at SourceInitialized, which overrides the centered startup
            // location.
            SelectCells.SourceInitialized += (s, a) => { SelectCells.WindowState = WindowState.Maximized; };
            if (SelectCells.ShowDialog().Value)
            {
                // Any tag other than "Pipes" sets the structure start cell.
                if (tag == "Pipes")
                {
                    ViewModelPipesEdit.PipeStartCell = SelectCells.SelectedStartCell;
                }
                else
                {
                    ViewModelPipesEdit.StructureStartCell = SelectCells.SelectedStartCell;
                }
            }
        }

        /// <summary>
        /// Handle the Pipe Properties TextBox TextChanged event to filter the available DataGrid items.
        /// </summary>
        /// <param name="sender">The updated <see cref="object"/>.</param>
        /// <param name="e">The original <see cref="TextChangedEventArgs"/>.</param>
        private void txtFilterProperties_TextChanged(object sender, TextChangedEventArgs e)
        {
            var tb = (TextBox)sender;
            // Both the filter and the names are upper-cased, so the match is case-insensitive and
            // can hit anywhere in the name. Empty or whitespace text removes the filter and shows
            // every property.
            var filterText = tb.Text.ToUpper();
            if (dgAllRight is not null)
            {
                var view = CollectionViewSource.GetDefaultView(dgAllRight.ItemsSource);
                if (view is not null)
                {
                    if (string.IsNullOrWhiteSpace(filterText))
                    {
                        view.Filter = null;
                    }
                    else
                    {
                        view.Filter = o =>
                        {
                            var item = o as PropertyItem;
                            return item.Name.ToUpper().StartsWith(filterText) || item.Name.ToUpper().Contains(filterText);
                        };
                    }
                }
            }
        }

        private void WbAllMiddle_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Typed text the view model rejects is marked handled, so it never reaches the cell.
            e.Handled = !ViewModelPipesEdit.IsTextAllowed(e.Text);
        }

        private void WbAllMiddle_Pasting(object sender, DataObjectPastingEventArgs e)
        {
            // Only string data can be pasted. Any other clipboard format is always cancelled.
            if (e.DataObject.GetDataPresent(typeof(string)))
            {
                var dataString = (string)e.DataObject.GetData(typeof(string));
                if (!ViewModelPipesEdit.IsTextAllowed(dataString))
                {
                    e.CancelCommand();
                }
            }
            else
            {
                e.CancelCommand();
            }
        }

        private void WbAllMiddle_RangeChanged(object sender, RangeChangedEventArgs e)
        {
            // Only a single cell with list validation whose Value is true is passed on. Multi-cell
            // changes, such as a paste over a range, are ignored here.
            if (e.Range.CellCount == 1 && e.Range.HasValidation)
            {
                var validation = e.Range.Validation;
                if (validation.Type == ValidationType.List)
                {
                    if (validation.Value)
                    {
                        //need to do this again so i can pick the correct column value and i do not need to store every single validation picked by user //
                        if ((int)ViewModelPipesEdit.SelectedNetworkTabIndex == 0)
                        {
                            ViewModelPipesEdit.HandleRangeChanged(sender, e);
                        }
                        else
                        {
                            ViewModelPipesEdit.PressureNetworkEditUserControlViewModel.HandleRangeChanged(sender, e);                        
                        }
                    }
                }
            }
        }

        #endregion
    }
}
