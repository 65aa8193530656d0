namespace TELBEZO.CIM.PipePlanner.UserControls
{
    using TELBEZO.CIM.PipePlanner.Classes;
    using TELBEZO.CIM.PipePlanner.Data;
    using TELBEZO.CIM.PipePlanner.Extension;
    using TELBEZO.CIM.PipePlanner.ViewModels.UserControls;
    using TELBEZO.CIM.PipePlanner.Windows;
    using TELBEZO.Wpf.Shared;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Data;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;

    /// <summary>
    /// This is code connect to the UI 
    /// </summary>
    public partial class PressureNetworkEditUserControl : UserControl
    {
        /// <summary>
        /// Gets the view model of the pressure network edit control.
        /// </summary>
        internal PressureNetworkEditUserControlViewModel ViewModelPressureNetworkEdit => (PressureNetworkEditUserControlViewModel)this.DataContext;

        /// <summary>
        /// Initializes a new instance of the <see cref="PressureNetworkEditUserControl" /> class.
        /// </summary>
        public PressureNetworkEditUserControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// On load or view changes, initialize the User control.
        /// </summary>
        /// <param name="sender">object that raised the event</param>
        /// <param name="e">Event Arg</param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // This runs on every Loaded, not only the first, so each time the control is shown
            // again the template choice resets to the first entry.
            this.cmbTemplate.SelectedIndex = 0;

            // Loaded can be raised more than once, for example when the control is re-added to the
            // visual tree. This flag keeps the workbook setup and the expander subscriptions from
            // being repeated, which would attach the handlers twice.
            if (this.ViewModelPressureNetworkEdit.OnInitialLoad)
            {
                try
                {
                    // Workbook access must happen between GetLock and ReleaseLock. The finally
                    // block releases the lock even if the setup throws.
                    this.WbAllMiddle.GetLock();
                    this.ViewModelPressureNetworkEdit.WbViewParts = this.WbAllMiddle;
                    this.ViewModelPressureNetworkEdit.DataGridParts = this.DgPressureNetworkAllTogether;
                    this.ViewModelPressureNetworkEdit.DataGridProperties = this.dgPressureNetworkProps;
                    this.WbAllMiddle.ActiveWorkbook.WindowInfo.DisplayWorkbookTabs = false;
                    this.WbAllMiddle.ActiveWorkbook.ActiveWorksheet.Name = "All";
                    this.ViewModelPressureNetworkEdit.BindDefaultWorkBookHeaders(this.WbAllMiddle.ActiveWorkbook.ActiveWorksheet);
                    this.ViewModelPressureNetworkEdit.WorkSheetAll = this.WbAllMiddle.ActiveWorkbook.Worksheets["All"];
                }
                finally
                {
                    this.WbAllMiddle.ReleaseLock();
                }

                // Subscribed in code rather than in markup so BtnLoadTepmlate_Click can detach and
                // reattach these same handlers.
                this.expanderPressureNetworkParts.Expanded += this.Expander_PressureNetworkPartsExpandedCollapsed;
                this.expanderPressureNetworkParts.Collapsed += this.Expander_PressureNetworkPartsExpandedCollapsed;
                this.expanderPressureNetworkProperties.Expanded += this.Expander_PressureNetworkPropertiesExpandedCollapsed;
                this.expanderPressureNetworkProperties.Collapsed += this.Expander_PressureNetworkPropertiesExpandedCollapsed;
                this.ViewModelPressureNetworkEdit.OnInitialLoad = false;
                // A null sender only syncs the column widths with the view model; it does not flip
                // visibility.
                this.Expander_PressureNetworkPartsExpandedCollapsed(null, null);
                this.Expander_PressureNetworkPropertiesExpandedCollapsed(null, null);
            }
        }

        /// <summary>
        /// Bind the selected parts to the work book
        /// </summary>
        /// <param name="sender">An Object.</param>
        /// <param name="e">Provides additional information about the event.</param>
        private void BindHighlightedItemToWorkBook(object sender, RoutedEventArgs e)
        {
            try
            {
                // Called before any rows are added or removed, so an open cell editor is not left
                // on content that is about to change.
                WorkbookViewExtensions.EndEditWorkbookView(this.ViewModelPressureNetworkEdit.WbViewParts);
                // ToList snapshots the selection before AddPartsToWorkBook runs, because that call
                // may change the grid's items or selection. Cast throws if a selected row is not a
                // PressureNetworkPart; the catch reports that.
                IEnumerable<PressureNetworkPart> items = this.DgPressureNetworkAllTogether.SelectedItems.Cast<PressureNetworkPart>();
                this.ViewModelPressureNetworkEdit.AddPartsToWorkBook(items.ToList(), true);
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "Unable to move selected parts,");
            }
        }

        /// <summary>
        /// Bind all items to the work book
        /// </summary>
        /// <param name="sender">An Object.</param>
        /// <param name="e">Provides additional information about the event.</param>
        private void BindAllItemsToWorkBook(object sender, RoutedEventArgs e)
        {
            try
            {
                WorkbookViewExtensions.EndEditWorkbookView(this.ViewModelPressureNetworkEdit.WbViewParts);
                IEnumerable<PressureNetworkPart> items = this.ViewModelPressureNetworkEdit.PressureNetworkElements.Cast<PressureNetworkPart>();
                this.ViewModelPressureNetworkEdit.AddPartsToWorkBook(items.ToList(), true);
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "Unable to move parts,");
            }
        }

        /// <summary>
        /// This will remove items from the work book
        /// </summary>
        /// <param name="sender">An Object.</param>
        /// <param name="e">Provides additional information about the event.</param>
        private void BindSelectedItemBackToAllGrid(object sender, RoutedEventArgs e)
        {
            try
            {
                WorkbookViewExtensions.EndEditWorkbookView(this.ViewModelPressureNetworkEdit.WbViewParts);
                this.ViewModelPressureNetworkEdit.RemovePartsFromMiddleGrid(true);
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "Unable to move selected parts,");
            }
        }

        /// <summary>
        /// This will remove all the items in the Middle work book.
        /// </summary>
        /// <param name="sender">An Object.</param>
        /// <param name="e">Provides additional information about the event.</param>
        private void BindAllItemBackToAllGrid(object sender, RoutedEventArgs e)
        {
            try
            {
                if (WorkbookViewExtensions.HasAnyRows(this.ViewModelPressureNetworkEdit.WbViewParts))
                {
                    WorkbookViewExtensions.EndEditWorkbookView(this.ViewModelPressureNetworkEdit.WbViewParts);
                    this.ViewModelPressureNetworkEdit.RemovePartsFromMiddleGrid(false);
                }
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "Unable to move parts,");
            }
        }

        /// <summary>
        /// Bind the selected property items to work book
        /// </summary>
        /// <param name="sender">An Object.</param>
        /// <param name="e">Provides additional information about the event.</param>
        private void BindHighlightedPropertyItemToWorkBook(object sender, RoutedEventArgs e)
        {
            try
            {
                WorkbookViewExtensions.EndEditWorkbookView(this.ViewModelPressureNetworkEdit.WbViewParts);
                IEnumerable<PropertyItem> items = this.dgPressureNetworkProps.SelectedItems.Cast<PropertyItem>();
                this.ViewModelPressureNetworkEdit.AddPropertiesToWorkBook(items.ToList());
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "Unable to move selected properties,");
            }
        }

        /// <summary>
        /// Bind all the property items to the work book.
        /// </summary>
        /// <param name="sender">An Object.</param>
        /// <param name="e">Provides additional information about the event.</param>
        private void BindAllPropertyItemsToWorkBook(object sender, RoutedEventArgs e)
        {
            this.ViewModelPressureNetworkEdit.UpdateProgressState(percentages: -1, "Moving properties", "Please wait..", taskBarVisibility: true, isCancellable: false);
            PipePlannerEditWindow.Instance.ViewModelPipesEdit.IsFormEnable = true;

            try
            {
                IEnumerable<PropertyItem> items = this.ViewModelPressureNetworkEdit.PropertyItemList.Cast<PropertyItem>();
                this.ViewModelPressureNetworkEdit.AddPropertiesToWorkBook(items.ToList());
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "Unable to move properties,");
            }
            finally
            {
                // The progress display is closed even when moving the properties fails.
                this.ViewModelPressureNetworkEdit.FinishProgress();
                PipePlannerEditWindow.Instance.ViewModelPipesEdit.IsFormEnable = true;
            }
        }

        /// <summary>
        /// Bind the selected property back to the data grid, removing it after the user drags the data to the list
        /// </summary>
        /// <param name="sender">An Object.</param>
        /// <param name="e">Provides additional information about the event.</param>
        private void BindSelectedWBVPropertyBackToGrid(object sender, RoutedEventArgs e)
        {
            try
            {
                WorkbookViewExtensions.EndEditWorkbookView(this.ViewModelPressureNetworkEdit.WbViewParts);
                this.ViewModelPressureNetworkEdit.RemovePropertyItemsFromWorkbookView(null, false);
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "Unable to move selected properties,");
            }
        }

        /// <summary>
        /// Bind all work book property back to the data grid.
        /// </summary>
        /// <param name="sender">An Object.</param>
        /// <param name="e">Provides additional information about the event.</param>
        private void BindAllWBVPropertyBackToGrid(object sender, RoutedEventArgs e)
        {
            try
            {
                WorkbookViewExtensions.EndEditWorkbookView(this.ViewModelPressureNetworkEdit.WbViewParts);
                // Reading UsedRange of the active worksheet needs the workbook lock.
                this.WbAllMiddle.WithLock(() =>
                {
                    this.ViewModelPressureNetworkEdit.RemovePropertyItemsFromWorkbookView(WbAllMiddle.ActiveWorksheet.UsedRange, false);
                });
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "Unable to move properties,");
            }
        }

        /// <summary>
        /// Reads the parts grid visibility and sets the parts grid column width
        /// </summary>
        /// <param name="sender">An object</param>
        /// <param name="e">Event</param>
        private void Expander_PressureNetworkPartsExpandedCollapsed(object sender, RoutedEventArgs e)
        {
            if (this.ViewModelPressureNetworkEdit != null)
            {
                // MinWidth is cleared so the parts column can shrink when collapsed.
                // GridSplitter_DragCompleted sets it again.
                this.pressurePartsGridColumn.MinWidth = 0;
                if (sender != null)
                {
                    // Only a real expander event toggles visibility. Hidden, unlike Collapsed,
                    // still reserves layout space, so the width is set explicitly below.
                    this.ViewModelPressureNetworkEdit.PartsGridVisibility = this.ViewModelPressureNetworkEdit.PartsGridVisibility == Visibility.Visible ? Visibility.Hidden : Visibility.Visible;
                }

                this.ResetPartsAndPropertiesGridColumnWidth();
            }
        }

        /// <summary>
        /// Reads the props grid visibility and sets the parts grid column width
        /// </summary>
        /// <param name="sender">An object</param>
        /// <param name="e">Event</param>
        private void Expander_PressureNetworkPropertiesExpandedCollapsed(object sender, RoutedEventArgs e)
        {
            if (this.ViewModelPressureNetworkEdit != null)
            {
                if (sender != null)
                {
                    this.ViewModelPressureNetworkEdit.PropertiesGridVisibility = this.ViewModelPressureNetworkEdit.PropertiesGridVisibility == Visibility.Visible ? Visibility.Hidden : Visibility.Visible;
                }

                this.ResetPartsAndPropertiesGridColumnWidth();
            }
        }

        /// <summary>
        /// Reset parts and properties grid column width
        /// </summary>
        private void ResetPartsAndPropertiesGridColumnWidth()
        {
            // Indexes 0 and 3 follow the column order in the markup: parts, buttons, workbook,
            // properties. Adding or reordering columns there silently resizes the wrong column.
            this.grdPressureNetworkAllTogether.ColumnDefinitions[0].Width = this.ViewModelPressureNetworkEdit.PartsGridColumnDefinition;
            this.grdPressureNetworkAllTogether.ColumnDefinitions[3].Width = this.ViewModelPressureNetworkEdit.PropertiesGridColumnDefinition;
        }

        /// <summary>
        /// Marks the drag as not handled when the parts grid is collapsed
        /// </summary>
        /// <param name="sender">An object</param>
        /// <param name="e">Event</param>
        private void GridSplitter_DragStarted(object sender, DragStartedEventArgs e)
        {
            if (!this.ViewModelPressureNetworkEdit.IsPartsGridExpanded)
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Resizes the grid after the user finishes dragging the gridSplitter when parts grid is expanded
        /// </summary>
        /// <param name="sender">An object</param>
        /// <param name="e">Event</param>
        private void GridSplitter_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            if (this.ViewModelPressureNetworkEdit.IsPartsGridExpanded)
            {
                // An expanded parts grid keeps at least 250 width; a collapsed one keeps 25.
                this.pressurePartsGridColumn.MinWidth = 250;
            }
            else
            {
                this.pressurePartsGridColumn.MinWidth = 25;
            }

            // For example, a control 1200 wide caps the parts column at 1200 - 240 - 100 = 860.
            this.pressurePartsGridColumn.MaxWidth = this.ActualWidth - 240 - 100;
        }

        /// <summary>
        /// Sorts the parts datagrid by columns when clicked
        /// </summary>
        /// <param name="sender">object that raised the event</param>
        /// <param name="e">Event Argument</param>
        private void DgPressureNetworkAllTogether_Sorting(object sender, DataGridSortingEventArgs e)
        {
            e.Handled = true;

            ListSortDirection direction;

            // A column that has not been sorted yet, or that is descending, becomes ascending.
            if (e.Column.SortDirection == ListSortDirection.Ascending)
            {
                direction = ListSortDirection.Descending;
            }
            else
            {
                direction = ListSortDirection.Ascending;
            }

            this.ViewModelPressureNetworkEdit.SortDataGridPressureNetworkElementsByName(e.Column.Header.ToString(), direction);

            e.Column.SortDirection = direction;
        }

        /// <summary>
        /// Filters the props datagrid based on user input
        /// </summary>
        /// <param name="sender">An object</param>
        /// <param name="e">Event</param>
        private void TxtFilterProperties_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox filterBox = (TextBox)sender;
            // Both sides are upper-cased, so matching on Name is case-insensitive. Contains
            // already covers StartsWith.
            string filterText = filterBox.Text.ToUpper();

            // The grid is declared after the text box in the markup, so this field can still be
            // null while InitializeComponent runs.
            if (this.dgPressureNetworkProps != null)
            {
                // The filter is set on the collection's default view, so any other control showing
                // the same collection through its default view is filtered too.
                var view = CollectionViewSource.GetDefaultView(this.dgPressureNetworkProps.ItemsSource);
                if (view != null)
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

        /// <summary>
        /// Handles a key press in the workbook
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">Event Argument</param>
        private void WbAllMiddle_KeyDown(object sender, KeyEventArgs e)
        {
            // The same handler runs for both PreviewKeyDown and KeyDown. If it returns true here,
            // KeyDown is not raised. If it returns false, OnMiddleGridCellKeyDown runs a second
            // time for the same key in WbAllMiddle_KeyDown, so it must tolerate being called
            // twice.
            e.Handled = this.ViewModelPressureNetworkEdit.OnMiddleGridCellKeyDown(e);
        }

        /// <summary>
        /// Handles a key press in the workbook before the workbook processes it
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">Event Argument</param>
        private void WbAllMiddle_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = this.ViewModelPressureNetworkEdit.OnMiddleGridCellKeyDown(e);
        }

        /// <summary>
        /// Method to restrict entry other than number and alpha-numeric separated by underscore in the cell editor 
        /// </summary>
        /// <param name="sender">Object that raised the event</param>
        /// <param name="e">Event Argument</param>
        private void WbAllMiddle_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Marking the event handled drops the typed text before it reaches the cell editor.
            e.Handled = !this.ViewModelPressureNetworkEdit.IsTextAllowed(e.Text);
        }

        /// <summary>
        /// Method to restrict copy/paste or drag/drop operation of data within workbook
        /// </summary>
        /// <param name="sender">Object in the work book control</param>
        /// <param name="e">Event Argument</param>
        private void WbAllMiddle_Pasting(object sender, DataObjectPastingEventArgs e)
        {
            // Pasted text must pass the same check as typed text. Any paste without string data is
            // always cancelled.
            if (e.DataObject.GetDataPresent(typeof(string)))
            {
                string text = (string)e.DataObject.GetData(typeof(string));
                if (!this.ViewModelPressureNetworkEdit.IsTextAllowed(text))
                {
                    e.CancelCommand();
                }
            }
            else
            {
                e.CancelCommand();
            }
        }

        /// <summary>
        /// Method to avoid cell selection outside the data range row or column.
        /// </summary>
        /// <param name="sender">Object in the work book control</param>
        /// <param name="e">Event Argument</param>
        private void WbAllMiddle_RangeSelectionChanging(object sender, SpreadsheetGear.Windows.Controls.RangeSelectionChangingEventArgs e)
        {
            int currentUsedRangeRow = this.WbAllMiddle.ActiveWorksheet.UsedRange.RowCount;
            int currentUsedRangeColumn = this.WbAllMiddle.ActiveWorksheet.UsedRange.ColumnCount;
            //// When a user attempts to select cells outside the bounds of what is defined by the workbook (every column or every row)...
            if (e.RangeSelection.Row >= currentUsedRangeRow || e.RangeSelection.Column >= currentUsedRangeColumn)
            {
                //// ...automatically re-select cell 1,0 and cancel the event.
                this.WbAllMiddle.ActiveWorksheet.Cells[1, 0].Select();
                e.Cancel = true;
            }

            // Also rejects selections that start inside the data but run past it. For example, Row
            // 3 with RowCount 4 reaches 7, which exceeds a 5-row used range. Unlike the check
            // above, this one does not move the selection.
            if (e.RangeSelection.Row + e.RangeSelection.RowCount > this.WbAllMiddle.ActiveWorksheet.UsedRange.RowCount ||
            e.RangeSelection.Column + e.RangeSelection.ColumnCount > this.WbAllMiddle.ActiveWorksheet.UsedRange.ColumnCount)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Method to start the cell edit
        /// </summary>
        /// <param name="sender">An Object.</param>
        /// <param name="e">Provides additional information about the event.</param>
        private void WbAllMiddle_CellBeginEdit(object sender, SpreadsheetGear.Windows.Controls.CellBeginEditEventArgs e)
        {
            this.ViewModelPressureNetworkEdit.HandleCellBeginEdit(sender, e);
        }

        /// <summary>
        /// Method to stop the cell edit
        /// </summary>
        /// <param name="sender">An Object.</param>
        /// <param name="e">Provides additional information about the event.</param>
        private void WbAllMiddle_CellEndEdit(object sender, SpreadsheetGear.Windows.Controls.CellEndEditEventArgs e)
        {
            this.ViewModelPressureNetworkEdit.HandleCellEndEdit(sender, e);
        }

        /// <summary>
        /// Method to replace context menu on right click event
        /// </summary>
        /// <param name="sender">An Object.</param>
        /// <param name="e">Provides additional information about the event.</param>
        private void WbAllMiddle_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.ViewModelPressureNetworkEdit.OnMouseRightButtonUp(sender, e);
        }

        /// <summary>
        /// Method will trigger when undo command is run from the context menu or paste/fillseries operation goes beyond the data range.
        /// </summary>
        /// <param name="sender">An Object.</param>
        /// <param name="e">Provides additional information about the event.</param>
        private void WbAllMiddle_Calculate(object sender, SpreadsheetGear.Windows.Controls.CalculateEventArgs e)
        {
            try
            {
                this.WbAllMiddle.GetLock();

                // Spaces are removed so both "AutoFill" and "Auto Fill" in the undo text match.
                // Only fills are checked; other commands that raise Calculate are ignored here.
                if (this.WbAllMiddle.ActiveCommandManager.UndoDisplayText.Replace(" ", "").Contains("AutoFill"))
                {
                    if (this.ViewModelPressureNetworkEdit.ShouldUndoAutoFill(this.WbAllMiddle.RangeSelection))
                    {
                        this.WbAllMiddle.ActiveCommandManager.Undo();
                        // This return is inside the try, so the finally block still releases the
                        // lock. UpdateDataTable is skipped because the fill was just undone.
                        return;
                    }

                    this.ViewModelPressureNetworkEdit.UpdateDataTable(this.WbAllMiddle.RangeSelection);
                }
            }
            finally
            {
                this.WbAllMiddle.ReleaseLock();
            }
        }

        #region GetPressureEvents

        /// <summary>
        /// Loads the template data from json file
        /// </summary>
        /// <param name="sender">An Object.</param>
        /// <param name="e">Provides additional information about the event.</param>
        private void BtnLoadTepmlate_Click(object sender, RoutedEventArgs e)
        {
            // "<New File>" has no template file behind it, so nothing is loaded.
            if (this.ViewModelPressureNetworkEdit.SelectedTemplate == "<New File>")
            {
                MessageHandler.ShowMessage("Select a template", System.Windows.Forms.MessageBoxIcon.Information);
            }
            else
            {
                //// below to disable expand and collapse after the product List & list of elements is loaded
                this.expanderPressureNetworkParts.Expanded -= this.Expander_PressureNetworkPartsExpandedCollapsed;
                this.expanderPressureNetworkParts.Collapsed -= this.Expander_PressureNetworkPartsExpandedCollapsed;
                this.expanderPressureNetworkProperties.Expanded -= this.Expander_PressureNetworkPropertiesExpandedCollapsed;
                this.expanderPressureNetworkProperties.Collapsed -= this.Expander_PressureNetworkPropertiesExpandedCollapsed;

                // OnInitialLoad stays true only for the duration of the load, so the view model
                // can tell load-driven changes apart from user edits.
                this.ViewModelPressureNetworkEdit.OnInitialLoad = true;
                this.ViewModelPressureNetworkEdit.LoadTemplateDataFromJsonFile();
                this.ViewModelPressureNetworkEdit.OnInitialLoad = false;

                this.expanderPressureNetworkParts.Expanded += this.Expander_PressureNetworkPartsExpandedCollapsed;
                this.expanderPressureNetworkParts.Collapsed += this.Expander_PressureNetworkPartsExpandedCollapsed;
                this.expanderPressureNetworkProperties.Expanded += this.Expander_PressureNetworkPropertiesExpandedCollapsed;
                this.expanderPressureNetworkProperties.Collapsed += this.Expander_PressureNetworkPropertiesExpandedCollapsed;

                // A null sender means widths are recomputed from the view model without toggling
                // visibility.
                this.Expander_PressureNetworkPartsExpandedCollapsed(null, null);
                this.Expander_PressureNetworkPropertiesExpandedCollapsed(null, null);
            }
        }

        /// <summary>
        /// Shows a window to capture the pipe or feature sheet starting cell
        /// </summary>
        /// <param name="sender">An Object.</param>
        /// <param name="e">Provides additional information about the event.</param>
        private void SelectPipesStartCell_Click(object sender, RoutedEventArgs e)
        {
            this.ShowSelectExportStartingCellWindow(this.ViewModelPressureNetworkEdit.PipeSheetName, this.btnPipeStartCell.Tag.ToString());
        }

        /// <summary>
        /// Shows a window to capture the fitting sheet starting cell
        /// </summary>
        /// <param name="sender">An Object.</param>
        /// <param name="e">Provides additional information about the event.</param>
        private void SelectFittingStartCell_Click(object sender, RoutedEventArgs e)
        {
            this.ShowSelectExportStartingCellWindow(this.ViewModelPressureNetworkEdit.FittingSheetName, this.btnAllOrFittingStartCell.Tag.ToString());
        }

        /// <summary>
        /// Shows a window to capture the appurtenance sheet starting cell
        /// </summary>
        /// <param name="sender">An Object.</param>
        /// <param name="e">Provides additional information about the event.</param>
        private void SelectAppurtenanceStartCell_Click(object sender, RoutedEventArgs e)
        {
            this.ShowSelectExportStartingCellWindow(this.ViewModelPressureNetworkEdit.AppurtenanceSheetName, this.btnAppurtenanceStartCell.Tag.ToString());
        }

        /// <summary>
        /// Show a window to capture the export starting cell
        /// </summary>
        /// <param name="sheetName">The name of the sheet</param>
        /// <param name="tag">The sheet's tag</param>
        private void ShowSelectExportStartingCellWindow(string sheetName, string tag)
        {
            var SelectCells = new SelectExportStartingCellWindow(this.ViewModelPressureNetworkEdit.ExcelExportFilePath, sheetName)
            {
                WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen,
            };
            // Maximizing is deferred to SourceInitialized so the window opens full size while
            // still being centered when restored.
            SelectCells.SourceInitialized += (s, a) =>
            {
                SelectCells.WindowState = WindowState.Maximized;
            };

            bool? result = SelectCells.ShowDialog();

            // When the dialog is cancelled, the stored start cells are left as they were.
            if (result.Value)
            {
                switch (tag)
                {
                    case "Pipes":
                        this.ViewModelPressureNetworkEdit.PipeStartCell = SelectCells.SelectedStartCell;
                        break;
                    case "Appurtenances":
                        this.ViewModelPressureNetworkEdit.AppurtenanceStartCell = SelectCells.SelectedStartCell;
                        break;
                    // "Fittings" and any unrecognised tag both set FittingStartCell.
                    default:
                        this.ViewModelPressureNetworkEdit.FittingStartCell = SelectCells.SelectedStartCell;
                        break;
                }
            }
        }
        #endregion
    }
}
