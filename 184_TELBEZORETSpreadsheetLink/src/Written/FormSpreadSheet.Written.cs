// FormSpreadSheet's members that the pieces call and no piece holds. Most are other names of the pieces' own methods:
// FormSpreadSheet.MenuHandlers's handlers call the actions of FormSpreadSheet.SaveAndImport/.SheetCommands under obfuscated names. Nothing names which is
// which; they are joined in the order the handlers and the actions stand in their files (the clipboard group, the
// row/column group, the three prints, the update pair (bool, bool) = RunUpdate, ...). The remaining names are the
// form's own small state: whether a real close is allowed, the status text, the workbook view's hooked events.
using System;
using System.Windows.Forms;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class FormSpreadSheet
    {
        // The update menu items (FormSpreadSheet.SheetCommands) = the import of the workbook's edits (FormSpreadSheet.SaveAndImport).
        private void RunUpdate(bool importAllSheets, bool prefixedSheetsOnly) => ImportFromSpreadSheet(importAllSheets, prefixedSheetsOnly);
        /// <summary>Reads the model again into the workbook: the main window's Refresh All.</summary>
        private void RefreshFromModel() => Common.GetInstance().RefreshFromSpreadsheet();
        private void ShowSettings()
        {
            using (FormOptions options = new FormOptions()) options.ShowDialog(this);
        }

        // The sheet's menu state under the names FormSpreadSheet.SheetCommands and .cs give it.
        private void UpdateWorksheetMenuState() => UpdateSheetMenuItems();
        private void UpdateAutoFilterMenuText() => UpdateSheetMenuItems();
        private void FormattingOptionsInitialized() => UpdateSheetMenuItems();
        private void RefreshActiveSheetState() => UpdateRowMenuItems();

        private static void ProtectWorksheet(IWorksheet worksheet) => SpreadsheetFunctions.Protect(worksheet, true);
        private static void UnprotectWorksheet(IWorksheet worksheet, string password) => worksheet.Unprotect(password);

        /// <summary>The active sheet's category cell (row 1, the column Common names), where its category stands.</summary>
        private IRange GetCategoryFromPositionRow() => workbookView1.ActiveWorksheet.Cells[1, Common.GetSheetDisciplineCategoryColIndex()];

        internal void UpdateStatus(string message) => statusLabel.Text = message ?? string.Empty;

        /// <summary>Hooks the workbook view's handlers once the data is written (once, however often a sheet is opened); the
        /// form's and the timer's are hooked by the layout.</summary>
        internal void EventHandlersInitialized()
        {
            workbookView1.CellEndEdit -= WorkbookView_CellEndEdit;
            workbookView1.CellEndEdit += WorkbookView_CellEndEdit;
            workbookView1.ActiveTabChanged -= WorkbookView_ActiveTabChanged;
            workbookView1.ActiveTabChanged += WorkbookView_ActiveTabChanged;
        }
    }
}
