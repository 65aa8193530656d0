/*
 * Hosts the pipe planner import window, whose DataContext is a ViewModelImport built in the
 * constructor around the window and the workbook control wbToBeUpdated, then loaded with its
 * initial data. Button handlers pass work to the view model (options dialog, cancel flag, company
 * name entry), and closing the window disposes the view model. The spreadsheet handlers keep the
 * grid effectively read-only: cell edits, pastes, typed text and every key but Ctrl+C are blocked,
 * and selections snap to whole rows of the used range. Workbook access in the calculation and load
 * handlers sits between GetLock and ReleaseLock.
 */
using TELBEZO.Wpf.Shared;
using TELBEZO.CIM.PipePlanner.Classes;
using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Media;
using TELBEZO.C3D.Shared;
using System.Linq;

namespace TELBEZO.CIM.PipePlanner
{
    public partial class PipePlannerImportWindow : Window, IAutoCADAddinWindow
    {
        /// <summary>
        /// Write-only property that passes the ready state straight to the view model.
        /// </summary>
        public bool Ready { set => ViewModel.Ready = value; }
        private static PipePlannerImportWindow m_instance = null;
        internal static PipePlannerImportWindow Instance { get => m_instance; set => m_instance = value; }
        // Returns the view model for the main window.
        private ViewModelImport ViewModel { get => (ViewModelImport)DataContext; }

        public PipePlannerImportWindow()
        {
            // The static Instance slot is set before InitializeComponent, so it holds this window
            // even while its controls are still being built.
            m_instance = this;
            InitializeComponent();

            // Must follow InitializeComponent, since wbToBeUpdated is a named XAML element that
            // only exists once the component is initialized.
            DataContext = new ViewModelImport(this, wbToBeUpdated);
            ViewModel.LoadInitialData();

            this.PreviewKeyDown += new KeyEventHandler(HandleEsc);
            // Empties the shared static list each time a new import window is constructed.
            AttributeUtility.lstDwgAttributeValues.Clear();
        }

        /// <summary>
        /// Options are clicked and the Options window shows.
        /// </summary>
        /// <param name="sender">Object that this was invoked on.</param>
        /// <param name="e">Arguments.</param>
        private void AOTHOperationOptions(object sender, RoutedEventArgs e)
        {
            try
            {
                // The options dialog works directly on this window's view model and is shown
                // modally, so this handler returns only after it closes.
                OptionsWindow optionsWindow = new OptionsWindow(ViewModel, UserSettings.Default.RememberLastPPImportFormWindowSizeAndPosition);
                optionsWindow.ShowDialog();
            }
            catch (Exception ex)
            {
                Commands.AddIn.ExceptionHandler.Show(ex, "5495b356e6c84ab59fc076c1b2f07514", null);
            }
        }

        /// <summary>
        /// Cancel button clicked, cancel reactors.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AOTHCancel(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only raises the flag on the view model; any exception is swallowed so the button
                // click can never throw.
                ViewModel.CancelRequested = true;
            }
            catch { }
        }

        private void AOTHWindowClosed(object sender, EventArgs e)
        {
            try
            {
                (DataContext as ViewModelImport).Dispose();
            }
            catch { }
        }

        private void AOTHClose(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                Commands.AddIn.ExceptionHandler.Show(ex, "046fdd4b3441414ba4ef525f51351e16", null);
            }
        }

        /// <summary>
        /// Show mainToolStripDropDownButton context menu.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AOTHToolStripButtonOpen(object sender, RoutedEventArgs e)
        {
            // Opens the button's own context menu just below it on a left click, enabling the menu
            // first in case it was disabled.
            if (sender is TELBEZO.Util.UserControls.WPF.ToolStripButton tsb && tsb.ContextMenu != null)
            {
                tsb.ContextMenu.IsEnabled = true;
                tsb.ContextMenu.PlacementTarget = tsb;
                tsb.ContextMenu.Placement = PlacementMode.Bottom;
                tsb.ContextMenu.IsOpen = true;
            }
        }

        /// <summary>
        /// :gets a child of specific type for main Visual parent
        /// :helps to find child control in xaml
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="parent"></param>
        /// <returns></returns>
        public static T GetVisualChild<T>(Visual parent) where T : Visual
        {
            // Depth-first search of the visual tree: each child is tested, and if it isn't a T its
            // subtree is searched before moving to the next sibling, so the first match in that
            // order wins; returns null when no descendant is a T.
            T child = default(T);
            int numVisuals = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < numVisuals; i++)
            {
                Visual v = (Visual)VisualTreeHelper.GetChild(parent, i);
                child = v as T;
                if (child == null)
                {
                    child = GetVisualChild<T>(v);
                }
                if (child != null)
                {
                    break;
                }
            }
            return child;
        }

        private void AOTHExcelValuesPage(object sender, RoutedEventArgs e)
        {
            if (ViewModel != null)
            {
                // reset these
                ViewModel.MessageOnSpreadsheet("Company Lateral or Main in Excel Worksheet");
                // With no file chosen, the grid is cleared and the user is prompted to open a file
                // or refresh.
                if (string.IsNullOrEmpty(ViewModel.FileSelectedPath))
                {
                    ViewModel.GridDataSource = null;
                    ViewModel.MessageOnSpreadsheet("Select and Open Excel File of Improvement Quantities");
                    ViewModel.MessageOnSpreadsheet("or Create a New Worksheet by Clicking Refresh");
                }
            }
        }

        private void AOTHCellBeginEdit(object sender, SpreadsheetGear.Windows.Controls.CellBeginEditEventArgs e)
        {
            // Cancelling stops in-cell editing in the grid; the entry is handed to the view model
            // instead.
            e.Cancel = true;
            ViewModel.HandleCompanyNameEntered(sender, e);
        }

        private void AOTHMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Marking the right-button release handled stops it from routing further up the
            // element tree.
            e.Handled = true;
        }

        /// <summary>
        /// Handles grid calculation event.
        /// If the Undo was selected on the Undo list, this will handle that.
        /// </summary>
        /// <param name="sender">Object that this was called on.</param>
        /// <param name="e">Event data.</param>
        private void AOTHExcelCalculation(object sender, SpreadsheetGear.Windows.Controls.CalculateEventArgs e)
        {
            try
            {
                wbToBeUpdated.GetLock();
                // Strips the "Undo " prefix from the pending undo text; for example "Undo Clear
                // Cells" becomes "Clear Cells", so a cell clear is undone straight after the
                // recalculation it caused.
                if (wbToBeUpdated.ActiveCommandManager.UndoDisplayText.Replace("Undo ", "").Contains("Clear Cells"))
                {
                    wbToBeUpdated.ActiveCommandManager.Undo();
                }
            }
            finally
            {
                // Releasing in finally keeps the workbook unlocked even when Undo throws.
                wbToBeUpdated.ReleaseLock();
            }
        }

        private void AOTHExcelControlLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                wbToBeUpdated.GetLock();
                Common.SetVisibility(wbToBeUpdated.ActiveWorksheet);
                wbToBeUpdated.ActiveWorkbook.WindowInfo.DisplayWorkbookTabs = false;
            }
            finally
            {
                wbToBeUpdated.ReleaseLock();
            }
        }

        private void AOTHRangeSelectionChanging(object sender, SpreadsheetGear.Windows.Controls.RangeSelectionChangingEventArgs e)
        {
            int rows = wbToBeUpdated.ActiveWorksheet.UsedRange.RowCount;
            int columns = wbToBeUpdated.ActiveWorksheet.UsedRange.ColumnCount;

            // Row and column are zero-based while the used-range counts are sizes; with 10 rows
            // and 5 columns, a click on row 12 snaps back to cell (1, 0), and a click on row 3,
            // column 2 selects row 3 across columns 0 to 4.
            if (e.RangeSelection.Row >= rows || e.RangeSelection.Column >= columns)
            {
                wbToBeUpdated.ActiveWorksheet.Cells[1, 0].Select();
                // Cancelling stops the grid's own selection, so only the range picked in code
                // stays selected.
                e.Cancel = true;
                return;
            }

            wbToBeUpdated.ActiveWorksheet.Cells[e.RangeSelection.Row, 0, e.RangeSelection.Row, columns - 1].Select();
            e.Cancel = true;
        }

        private void AOTHExcelPasting(object sender, DataObjectPastingEventArgs e)
        {
            // Pasting into the grid is always refused.
            e.CancelCommand();
        }

        private void AOTHExcelWorkbookPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Swallows typed characters so nothing can be entered into cells from the keyboard.
            e.Handled = true;
        }

        /// <summary>
        /// Blocks every key except Control-C.
        /// </summary>
        /// <param name="sender">Object that this was raised on.</param>
        /// <param name="e">Event data.</param>
        private void AOTHExcelWorkbookKeyDown(object sender, KeyEventArgs e)
        {
            // Requires Control as the only modifier, so Ctrl+Shift+C is blocked as well.
            bool ctrlC = e.KeyboardDevice.Modifiers == ModifierKeys.Control && e.Key == Key.C;
            e.Handled = !ctrlC;
        }

        /// <summary>
        /// Explicit interface members forward to the matching Window members.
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
            get
            {
                return WindowState;
            }
            set
            {
                WindowState = value;
            }
        }

        private void HandleEsc(object sender, KeyEventArgs e)
        {
            // Escape closes the window from any focused child, since the handler is wired to
            // PreviewKeyDown.
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }
    }
}
