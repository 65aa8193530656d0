/*
 * Code-behind for a WPF control that shows a SpreadsheetGear workbook as a read-only grid and
 * forwards file-path and edit events to its view model. The file-name box's LostFocus handler
 * sends status messages through the view model. When no path is set, it also clears the grid
 * source. The workbook handlers cancel edits, typed text, pastes, right-clicks and every key
 * except Ctrl+C. They also force selection to whole rows inside the used range. After a
 * calculation, any change whose undo entry names data validation is undone.
 */
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Extension;
using TELBEZO.CIM.PipePlanner.Interfaces;
using TELBEZO.CIM.PipePlanner.ViewModels.UserControls;
using TELBEZO.CIM.PipePlanner.Views;
using TELBEZO.Util.DebugTools.Helpers;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Controls;
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace TELBEZO.CIM.PipePlanner.UserControls
{
    public partial class PressureNetworkImportUserControl : UserControl
    {
        /// <summary>
        /// This is a direct cast of DataContext. It is null while DataContext is null, which the
        /// LostFocus handler checks for, and it throws when DataContext holds another type.
        /// </summary>
        private PressureNetworkImportUserControlViewModel VM => (PressureNetworkImportUserControlViewModel)DataContext;

        public PressureNetworkImportUserControl()
        {
            InitializeComponent();
        }

        private void TxtExcelFileName_LostFocus(object sender, RoutedEventArgs e)
        {
            if (VM != null)
            {
                VM.ProcessMessage(TaskInformation.FO_NetworkImport_PressureFileLocationTextBox);
                // After the location message is sent, an empty or null path clears the grid and
                // sends both the field-operations error message and the console error.
                if (string.IsNullOrEmpty(VM.FileSelectedPath))
                {
                    VM.GridDataSource = null;
                    VM.ProcessMessage(TaskInformation.TaskInformationExceptionObject.ErrorMessageForExcelInFieldOperations);
                    VM.ProcessMessage(TaskInformation.TaskInformationExceptionObject.ConsoleErrorFieldOpertions);
                }
            }
        }

        /// <summary>
        /// Call The Workbook_BeginEdit Function To Catch The Edit Call And Disable It.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WbToBeUpdated_CellBeginEdit(object sender, CellBeginEditEventArgs e)
        {
            // The edit is cancelled before the view model is called, so the cell stays unchanged
            // whatever Workbook_BeginEdit does.
            e.Cancel = true;
            VM.Workbook_BeginEdit(sender, e);
        }

        private void WbToBeUpdated_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            //Check If Control + " C " is pressed
            bool IsControlCKeyPressed = ((e.KeyboardDevice.Modifiers == ModifierKeys.Control) && (e.Key == Key.C));

            e.Handled = !IsControlCKeyPressed;
        }

        private void WbToBeUpdated_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = true;
        }

        private void WbToBeUpdated_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        private void WbToBeUpdated_RangeSelectionChanging(object sender, RangeSelectionChangingEventArgs e)
        {
            // These are counts, but below they are compared with zero-based row and column
            // indexes. With five used rows, row index 5 or more is rejected.
            int lastRow = WbToBeUpdated.ActiveWorksheet.UsedRange.RowCount;
            int lastColumn = WbToBeUpdated.ActiveWorksheet.UsedRange.ColumnCount;
            if (e.RangeSelection.Row >= lastRow || e.RangeSelection.Column >= lastColumn)
            {
                // A selection outside the used range is cancelled and moved to the cell at row 1,
                // column 0.
                WbToBeUpdated.ActiveWorksheet.Cells[1, 0].Select();
                e.Cancel = true;
                return;
            }
            // Select is called on every cell from column 0 to lastColumn - 1 in the chosen row, so
            // the last call selects the last used column.
            for (int i = 0; i < lastColumn; i++)
            {
                WbToBeUpdated.ActiveWorksheet.Cells[e.RangeSelection.Row, i].Select();
            }

        }

        /// <summary>
        /// You Can't use CTRL V To paste any items on spreadsheet
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WbToBeUpdated_OnPastingEvent(object sender, DataObjectPastingEventArgs e)
        {
            e.CancelCommand();
        }

        /// <summary>
        /// OnCalculate if input is out of range then undo that operation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WbToBeUpdated_OnCalculate(object sender, CalculateEventArgs e)
        {
            try
            {
                // The workbook lock is taken before the command manager is read, and the finally
                // block releases it even if Undo throws.
                WbToBeUpdated.GetLock();
                // Spaces are removed so that undo text such as "Data Validation" still matches.
                if (WbToBeUpdated.ActiveCommandManager.UndoDisplayText.Replace(" ", "").Contains("DataValidation"))
                {
                    WbToBeUpdated.ActiveCommandManager.Undo();
                }
            }
            finally
            {
                WbToBeUpdated.ReleaseLock();
            }
        }

        private void PressureNetworkImportUserControlUserControl_OnLoaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
