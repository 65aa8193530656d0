// FormMain's members the spreadsheet window calls (group 21c): the settings reset (FormMain.SortingAndReset's ResetForm, under the
// name FormSpreadSheet gives it) and Refresh All (the main window's button and menu entry).
namespace TELBEZO.RET.SpreadsheetLink
{
    partial class FormMain
    {
        internal void ResetSettings(bool clearSettings, bool confirmWhenPopulated, bool resetWorkbook, UserSettings2DS settings)
            => ResetForm(clearSettings, confirmWhenPopulated, resetWorkbook, settings);
        internal void RefreshFromSpreadsheet() => RefreshAll(true, true, true, Common.UserSettings2DS);
    }
}
