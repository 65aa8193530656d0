/*
 * Code-behind for a WPF control that moves pressure network parts and property items between two
 * data grids and a SpreadsheetGear workbook view (WbAllMiddle) placed between them. Most button
 * handlers first end any pending workbook edit, then pass a snapshot of the chosen items to the
 * view model, and show any exception through the add-in's exception handler. Direct workbook
 * access is wrapped in GetLock/ReleaseLock or WithLock. The Loaded handler builds the worksheet
 * only while the view model's DefaultTemplateApplied flag is set, then clears it. Template loading
 * detaches the expander handlers while the columns are rebuilt, so the rebuild does not toggle
 * grid visibility.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Input;
using TELBEZO.CIM.PipePlanner.ViewModels.UserControls;
using TELBEZO.CIM.PipePlanner.Data;
using TELBEZO.CIM.PipePlanner.Extension;
using TELBEZO.CIM.PipePlanner.Classes;
using System.Windows.Threading;
using TELBEZO.ExcelTools.SpreadsheetGear.Helpers;
using TELBEZO.ExcelTools.SpreadsheetGear.Classes;
using TELBEZO.CIM.PipePlanner.Controls;
using SpreadsheetGear;
using TELBEZO.CIM.PipePlanner.Windows;
using TELBEZO.Wpf.Shared.ViewModels;

namespace TELBEZO.CIM.PipePlanner.UserControls
{
    /// <summary>
    /// Interaction logic for PressureNetworkEditUserControl.xaml
    /// </summary>
    public partial class PressureNetworkEditUserControl : UserControl
    {
        public PressureNetworkEditUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Casts DataContext on each access. It yields null while DataContext is null, which the
        /// expander handlers check for, and throws if DataContext holds another type.
        /// </summary>
        internal PressureNetworkEditUserControlViewModel ViewModel => (PressureNetworkEditUserControlViewModel)DataContext;

        private void OnPressureNetworkLoaded(object sender, RoutedEventArgs e)
        {
            // Runs on every load, before the flag check, so the template combo box always starts
            // at its first entry.
            cmbTemplate.SelectedIndex = 0;

            // Without the flag the worksheet setup and the expander subscriptions below are both
            // skipped for this load.
            if (!ViewModel.DefaultTemplateApplied)
                return;

            try
            {
                // The lock is held across every worksheet call in this block; the finally releases
                // it even if one of them throws.
                WbAllMiddle.GetLock();

                ViewModel.UpdateWorksheetData(WbAllMiddle);

                ViewModel.FixupMappingToColumns(DgPressureNetworkAllTogether);

                ViewModel.FixupMappingToPropertyColumns(dgPressureNetworkProps);

                WbAllMiddle.ActiveWorkbook.WindowInfo.DisplayWorkbookTabs = false;

                // The sheet is renamed before SheetCopy and before the lookup by the same name on
                // the next lines, which depend on that name.
                WbAllMiddle.ActiveWorkbook.ActiveWorksheet.Name = DefaultPipePartsGridTemplate.sheetName;

                ViewModel.SheetCopy(WbAllMiddle.ActiveWorkbook.ActiveWorksheet);

                ViewModel.SeeData(WbAllMiddle.ActiveWorkbook.Worksheets[DefaultPipePartsGridTemplate.sheetName]);
            }
            finally
            {
                WbAllMiddle.ReleaseLock();
            }

            // Expanded and Collapsed share one handler, which decides what to do from the view
            // model's current visibility.
            expanderPressureNetworkParts.Expanded += new RoutedEventHandler(ExpanderPressureNetworkParts_Changed);
            expanderPressureNetworkParts.Collapsed += new RoutedEventHandler(ExpanderPressureNetworkParts_Changed);

            expanderPressureNetworkProperties.Expanded += new RoutedEventHandler(ExpanderPressureNetworkProperties_Changed);
            expanderPressureNetworkProperties.Collapsed += new RoutedEventHandler(ExpanderPressureNetworkProperties_Changed);

            // Cleared so a later Loaded event returns at the flag check instead of rebuilding the
            // sheet and subscribing the expanders a second time.
            ViewModel.DefaultTemplateApplied = false;

            // A null sender skips the visibility toggle, so these calls only apply the stored
            // column widths.
            ExpanderPressureNetworkParts_Changed(null, null);
            ExpanderPressureNetworkProperties_Changed(null, null);
        }

        private void btnMoveSelectedPressureNetworkPartsToMiddle_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Ends any cell edit still open in the workbook before items move, so the move
                // works with the committed cell state.
                ViewModel.WorkbookView.EndEdit();
                // SelectedItems is a non-generic list, hence the cast through IEnumerable; Cast
                // throws if any selected row is not a PressureNetworkPart, and the catch below
                // reports it.
                var selectedItemsList =
                    ((System.Collections.IEnumerable)DgPressureNetworkAllTogether.SelectedItems).Cast<PressureNetworkPart>();
                // ToList runs the lazy Cast now, giving the view model a fixed list that stays
                // stable if it changes the grid's source collection.
                ViewModel.MoveToPressureNetworkPartsGrid(selectedItemsList.ToList(), true);
            }
            catch (Exception ex)
            {
                Commands.AddIn.ExceptionHandler.Show(ex, "Press btnMoveSelectedPressureNetworkPartsToMiddle_Click");
            }
        }

        private void btnMoveAllPressureNetworkPartsToMiddle_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ViewModel.WorkbookView.EndEdit();
                var itemsList =
                    ((System.Collections.IEnumerable)ViewModel.PressureNetworkElements).Cast<PressureNetworkPart>();
                ViewModel.MoveToPressureNetworkPartsGrid(itemsList.ToList(), true);
            }
            catch (Exception ex)
            {
                Commands.AddIn.ExceptionHandler.Show(ex, "Press btnMoveAllPressureNetworkPartsToMiddle_Click");
            }
        }

        private void btnMoveSelectedPressureNetworkPartsFromMiddle_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ViewModel.WorkbookView.EndEdit();
                // Takes no item list: the view model works out what to move back from the workbook
                // itself. The flag is true here and false in the handler below.
                ViewModel.MoveToDataGridTogether(true);
            }
            catch (Exception ex)
            {
                Commands.AddIn.ExceptionHandler.Show(ex, "Press btnMoveSelectedPressureNetworkPartsToMiddle_Click");
            }
        }

        private void btnMoveAllPressureNetworkPartsFromMiddle_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // With no cell selected in the workbook the click does nothing and shows no
                // message.
                if (ViewModel.WorkbookView.IsCellSelected())
                {
                    ViewModel.WorkbookView.EndEdit();
                    ViewModel.MoveToDataGridTogether(false);
                }
            }
            catch (Exception ex)
            {
                Commands.AddIn.ExceptionHandler.Show(ex, "Press btnMoveAllPressureNetworkPartsToMiddle_Click");
            }
        }

        private void btnMoveSelectedPropertiesToMiddle_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ViewModel.WorkbookView.EndEdit();
                var selectedItemsList =
                    ((System.Collections.IEnumerable)dgPressureNetworkProps.SelectedItems).Cast<PropertyItem>();
                ViewModel.MoveToPropertiesGrid(selectedItemsList.ToList());
            }
            catch (Exception ex)
            {
                Commands.AddIn.ExceptionHandler.Show(ex, "Press btnMoveSelectedPropertiesToMiddle_Click");
            }
        }

        private void btnMoveAllPropertiesToMiddle_Click(object sender, RoutedEventArgs e)
        {
            // Reports progress for the whole move; FinishProgress in the finally closes it even
            // when the move throws.
            ViewModel.UpdateProgressState(-1, "Press Move All Properties To Middle button...");
            PipePlannerEditWindow.Instance.MyMainWindow.IsFormEnable = true;
            try
            {
                var itemsList =
                    ((System.Collections.IEnumerable)ViewModel.PropertyItemList).Cast<PropertyItem>();
                ViewModel.MoveToPropertiesGrid(itemsList.ToList());
            }
            catch (Exception ex)
            {
                Commands.AddIn.ExceptionHandler.Show(ex, "Press btnMoveAllPropertiesToMiddle_Click");
            }
            finally
            {
                ViewModel.FinishProgress();
                PipePlannerEditWindow.Instance.MyMainWindow.IsFormEnable = true;
            }
        }

        private void btnMoveSelectedPropertiesFromMiddle_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ViewModel.WorkbookView.EndEdit();
                // A null list with false makes the view model move properties back out of the
                // workbook rather than into it.
                ViewModel.MoveToPropertiesGrid(null, false);
            }
            catch (Exception ex)
            {
                Commands.AddIn.ExceptionHandler.Show(ex, "Press btnMoveSelectedPropertiesToMiddle_Click");
            }
        }

        private void btnMoveAllPropertiesFromMiddle_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ViewModel.WorkbookView.EndEdit();
                WbAllMiddle.WithLock(() =>
                {
                    // Passes the whole used range of the active sheet, read inside the lock.
                    ViewModel.MoveToPropertiesGrid(WbAllMiddle.ActiveWorksheet.UsedRange, false);
                });
            }
            catch (Exception ex)
            {
                Commands.AddIn.ExceptionHandler.Show(ex, "Press btnMoveAllPropertiesToMiddle_Click");


            }

        }

        /// <summary>
        /// Columns 0 and 3 of the outer grid hold the parts and properties grids; their widths come
        /// from the view model.
        /// </summary>
        private void ApplyRightOrLeftColumnWidth()
        {
            grdPressureNetworkAllTogether.ColumnDefinitions[0].Width = ViewModel.PartsGridColumnDefinition;
            grdPressureNetworkAllTogether.ColumnDefinitions[3].Width = ViewModel.PropertiesGridColumnDefinition;
        }

        private void ExpanderPressureNetworkParts_Changed(object sender, RoutedEventArgs e)
        {
            if (ViewModel != null)
            {
                // Resets the minimum that a finished splitter drag sets to 250 or 25, so the
                // column can shrink when the parts grid collapses.
                pressurePartsGridColumn.MinWidth = 0;

                if (sender != null)
                {
                    // Visibility.Visible is 0, so a visible grid becomes Collapsed and a Hidden or
                    // Collapsed one becomes Visible.
                    ViewModel.PartsGridVisibility
                        = ((byte)ViewModel.PartsGridVisibility == 0)
                        ? Visibility.Collapsed
                        : Visibility.Visible;
                }

                ApplyRightOrLeftColumnWidth();
            }
        }

        private void ExpanderPressureNetworkProperties_Changed(object sender, RoutedEventArgs e)
        {
            if (ViewModel != null)
            {
                if (sender != null)
                {
                    ViewModel.PropertiesGridVisibility
                        = ((byte)ViewModel.PropertiesGridVisibility == 0)
                        ? Visibility.Collapsed
                        : Visibility.Visible;
                }

                ApplyRightOrLeftColumnWidth();
            }
        }

        /// <summary>
        /// Leaves the drag event unhandled while the parts grid is collapsed.
        /// </summary>
        private void GridSplitter_DragStarted(object sender, System.Windows.Controls.Primitives.DragStartedEventArgs e)
        {
            if (!ViewModel.IsPartsGridExpanded)
            {
                e.Handled = false;
            }
        }

        private void GridSplitter_DragCompleted(object sender, System.Windows.Controls.Primitives.DragCompletedEventArgs e)
        {
            if (ViewModel.IsPartsGridExpanded)
            {
                pressurePartsGridColumn.MinWidth = 250;
            }
            else
            {
                pressurePartsGridColumn.MinWidth = 25;
            }

            // Caps the column so the rest of the control keeps 340 pixels, e.g. a 1000-pixel-wide
            // control allows at most 660.
            pressurePartsGridColumn.MaxWidth = ActualWidth - 240 - 100;

        }

        private void DataGrid_Sorting(object sender, System.Windows.Controls.DataGridSortingEventArgs e)
        {
            // Marking the event handled stops the DataGrid's built-in sort; the view model
            // reorders the parts instead.
            e.Handled = true;
            // A column with no sort arrow or a descending one sorts ascending; an ascending one
            // sorts descending, so repeated clicks alternate.
            ListSortDirection sortDir = e.Column.SortDirection != ListSortDirection.Ascending ? ListSortDirection.Ascending : ListSortDirection.Descending;
            // The header text is used as the key that tells the view model which property to sort
            // by.
            ViewModel.GetListSortedPressureNetworkParts(e.Column.Header.ToString(), sortDir);
            // Set after sorting so the header shows the arrow and the next click reads the new
            // direction.
            e.Column.SortDirection = sortDir;
        }

        private void TxtFilterProperties_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Both the filter text and each name are upper-cased, which makes the substring match
            // case-insensitive.
            string filterText = ((TextBox)sender).Text.ToUpper();
            if (dgPressureNetworkProps != null)
            {

                // Filters the default view of the properties list, so the underlying list keeps
                // all its items.
                System.ComponentModel.ICollectionView cv = System.Windows.Data.CollectionViewSource.GetDefaultView(dgPressureNetworkProps.ItemsSource);
                if (cv != null)
                {
                    if (!string.IsNullOrWhiteSpace(filterText))
                    {
                        cv.Filter = o =>
                        {
                            PropertyItem p = o as PropertyItem;
                            return p.Name.ToUpper().StartsWith(filterText) || p.Name.ToUpper().Contains(filterText);
                        };
                    }
                    else
                    {
                        // Blank or whitespace-only text removes the filter and shows every
                        // property again.
                        cv.Filter = null;
                    }
                }
            }
        }

        private void OnPressureNetworkElementsKeyDown(object sender, KeyEventArgs e)
        {
            // The view model handles copy and paste keys; a key it returns true for here stops
            // further processing of that key.
            e.Handled = ViewModel.CopyPasteCellValue(e);
        }

        private void OnPressureNetworkElementsPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Preview runs first while tunneling; when it marks the key handled, the bubbling
            // KeyDown normally does not reach the handler above.
            e.Handled = ViewModel.CopyPasteCellValue(e);
        }

        private void OnPressureNetworkElementsPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Typed text that the view model rejects is marked handled, so it never reaches the
            // cell.
            e.Handled = !ViewModel.IsTextAllowed(e.Text);
        }

        private void OnPressureNetworkElementsPaste(object sender, DataObjectPastingEventArgs e)
        {
            // Pasted data with no string form is always cancelled; string data is cancelled only
            // when the view model rejects the text.
            if (e.DataObject.GetDataPresent(typeof(String)))
            {
                String text = (String)e.DataObject.GetData(typeof(String));
                if (!ViewModel.IsTextAllowed(text))
                {
                    e.CancelCommand();
                }
            }
            else
            {
                e.CancelCommand();
            }
        }

        private void WbAllMiddle_RangeSelectionChanging(object sender, SpreadsheetGear.Windows.Controls.RangeSelectionChangingEventArgs e)
        {
            // Zero-based selection indices are compared with used-range counts: with 5 used rows,
            // row 5 or beyond lies outside the data.
            int lastRow = WbAllMiddle.ActiveWorksheet.UsedRange.RowCount;
            int lastColumn = WbAllMiddle.ActiveWorksheet.UsedRange.ColumnCount;
            if (e.RangeSelection.Row >= lastRow || e.RangeSelection.Column >= lastColumn)
            {
                // A start outside the data moves the selection to the cell in row 1, column 0 and
                // cancels the requested one.
                WbAllMiddle.ActiveWorksheet.Cells[1, 0].Select();
                e.Cancel = true;
            }

            // Also cancels selections that start inside but run past the data, e.g. 3 rows from
            // row 3 reach row 6, beyond 5 used rows.
            if (e.RangeSelection.Row + e.RangeSelection.RowCount > WbAllMiddle.ActiveWorksheet.UsedRange.RowCount)
            {
                e.Cancel = true;
            }
            if (e.RangeSelection.Column + e.RangeSelection.ColumnCount > WbAllMiddle.ActiveWorksheet.UsedRange.ColumnCount)
            {
                e.Cancel = true;
            }


        }

        private void WbAllMiddle_CellBeginEdit(object sender, SpreadsheetGear.Windows.Controls.CellBeginEditEventArgs e)
        {
            ViewModel.WbAllMiddle_CellBeginEdit(sender, e);
        }

        private void WbAllMiddle_CellEndEdit(object sender, SpreadsheetGear.Windows.Controls.CellEndEditEventArgs e)
        {
            ViewModel.WbAllMiddle_CellEndEdit(sender, e);
        }

        private void WbAllMiddle_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            ViewModel.WbAllMiddle_MouseRightButtonUp(sender, e);
        }

        private void WbAllMiddle_Calculate(object sender, SpreadsheetGear.Windows.Controls.CalculateEventArgs e)
        {
            try
            {
                WbAllMiddle.GetLock();

                // Reads the undo text with "Cell" removed; text that still contains "Value" is
                // taken to mean the last command changed cell values.
                if (WbAllMiddle.ActiveCommandManager.UndoDisplayText.Replace("Cell", "").Contains("Value"))
                {
                    // When the view model reports the paste touched a blocked area, the change is
                    // undone; the return still passes through the finally that releases the lock.
                    if(ViewModel.CopyPastingBlock(WbAllMiddle.RangeSelection))
                    {
                        WbAllMiddle.ActiveCommandManager.Undo();
                        return;
                    } else
                    {
                        // Otherwise the new cell values are written back to the bound data.
                        ViewModel.UpdateBindingValue(WbAllMiddle.RangeSelection);
                    }

                }
            }
            finally
            {
                WbAllMiddle.ReleaseLock();
            }

        }

        private void btnLoad_Click2(object sender, RoutedEventArgs e)
        {
            // "<None>" is the placeholder entry of the template list and cannot be loaded.
            if (string.Equals(ViewModel.SelectedTemplate, "<None>"))
            {
                MessageHandler.ShowMessage(
                    "The Columns Template you selected is wrong, please select a right Columns Template again."
                    , System.Windows.Forms.MessageBoxIcon.Asterisk);
                return;
            }

            // Removing a freshly created delegate works because delegates compare equal by target
            // and method, so the handlers added at load are removed.
            expanderPressureNetworkParts.Expanded -= new RoutedEventHandler(ExpanderPressureNetworkParts_Changed);
            expanderPressureNetworkParts.Collapsed -= new RoutedEventHandler(ExpanderPressureNetworkParts_Changed);

            expanderPressureNetworkProperties.Expanded -= new RoutedEventHandler(ExpanderPressureNetworkProperties_Changed);
            expanderPressureNetworkProperties.Collapsed -= new RoutedEventHandler(ExpanderPressureNetworkProperties_Changed);

            // The flag is set only for the duration of SetupColumnsOfDataGrid and cleared straight
            // after it.
            ViewModel.DefaultTemplateApplied = true;

            ViewModel.SetupColumnsOfDataGrid();

            ViewModel.DefaultTemplateApplied = false;

            // Reattached only after the rebuild, so expander changes made during setup do not
            // toggle grid visibility.
            expanderPressureNetworkParts.Expanded += new RoutedEventHandler(ExpanderPressureNetworkParts_Changed);
            expanderPressureNetworkParts.Collapsed += new RoutedEventHandler(ExpanderPressureNetworkParts_Changed);

            expanderPressureNetworkProperties.Expanded += new RoutedEventHandler(ExpanderPressureNetworkProperties_Changed);
            expanderPressureNetworkProperties.Collapsed += new RoutedEventHandler(ExpanderPressureNetworkProperties_Changed);

            // Applies the column widths left by the new template without toggling visibility.
            ExpanderPressureNetworkParts_Changed(null, null);
            ExpanderPressureNetworkProperties_Changed(null, null);
        }

        private void BtnPipeStartCell_Click(object sender, RoutedEventArgs e)
        {
            // Each button's Tag names the part column, which selects the view model property that
            // receives the chosen cell.
            StartCellSelectionDialog(ViewModel.PipeSheetName, btnPipeStartCell.Tag.ToString());
        }

        private void BtnAllOrFittingStartCell_Click(object sender, RoutedEventArgs e)
        {
            StartCellSelectionDialog(ViewModel.FittingSheetName, btnAllOrFittingStartCell.Tag.ToString());
        }

        private void BtnAppurtenanceStartCell_Click(object sender, RoutedEventArgs e)
        {
            StartCellSelectionDialog(ViewModel.AppurtenanceSheetName, btnAppurtenanceStartCell.Tag.ToString());
        }

        private void StartCellSelectionDialog(string sheetName, string partColumn)
        {
            // Opens the export workbook at the given sheet, centred and then maximized once its
            // window handle exists.
            var SelectCells = new SelectExportStartingCellWindow(ViewModel.ExcelExportFilePath, sheetName)
            {
                WindowStartupLocation = WindowStartupLocation.CenterScreen
            };

            SelectCells.SourceInitialized += (s, a) =>
            {
                SelectCells.WindowState = WindowState.Maximized;
            };

            // The start cell is stored only when the dialog returns true; closing it any other way
            // leaves the view model unchanged.
            if (SelectCells.ShowDialog().Value)
            {
                // "PipeStripPartRike" sets PipeStartCell, "FittingStripPartRike" sets
                // AppurtenanceStartCell, and every other tag sets FittingStartCell.
                switch (partColumn)
                {
                    case "PipeStripPartRike":
                        ViewModel.PipeStartCell = SelectCells.SelectedStartCell;
                        break;
                    case "FittingStripPartRike":
                        ViewModel.AppurtenanceStartCell = SelectCells.SelectedStartCell;
                        break;
                    default:
                        ViewModel.FittingStartCell = SelectCells.SelectedStartCell;
                        break;
                }
            }
        }
    }


}
