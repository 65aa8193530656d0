// FormSpreadSheet's members FormMain's pieces call and no piece holds (group 21d), written from their callers:
// FormMain reaches the spreadsheet window as Common's "extended app" and "spreadsheet refresh" object.
using SpreadsheetGear;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class FormSpreadSheet
    {
        /// <summary>Whether a close request really closes the window (FormMain allows it when it closes itself; until then
        /// the window only hides).</summary>
        private bool _closeAllowed;
        internal void SetCloseAllowed(bool allowed) => _closeAllowed = allowed;
        internal bool IsCloseAllowed() => _closeAllowed;

        internal IWorkbook GetHostApplication() => GetActiveWorkbook();
        internal IWorksheet GetActiveWorksheet() => GetActiveWorkbook()?.ActiveWorksheet;
        internal IWorksheet GetActiveWorkSheet() => GetActiveWorksheet();

        /// <summary>Express mode's refresh: the window shown with the workbook the loaded settings made (nothing when the load
        /// failed).</summary>
        internal void LaunchSpreadSheetRefresh(bool show, bool validLoad)
        {
            if (!validLoad) return;
            if (show)
            {
                Show();
                Activate();
            }
        }

        /// <summary>The generated workbook saved under the given name (the auto-save's copy).</summary>
        internal void SaveGeneratedSpreadsheetAsUseTemplate(string filePath) => SaveExcelFile(filePath);
    }
}
