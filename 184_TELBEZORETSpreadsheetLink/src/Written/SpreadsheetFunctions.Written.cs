// SpreadsheetFunctions' members under the other names the pieces call them by: a sheet's protection is lifted and put
// back (ToggleOff/ToggleOn, Unlock/Lock/Relock) by Unprotect and Protect, and a column's letters are
// GetExcelCharForColumnAtXCoord's.
using SpreadsheetGear;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class SpreadsheetFunctions
    {
        internal static void ToggleOffEventTracking(IWorksheet worksheet, out bool wasProtected) => Unprotect(worksheet, out wasProtected);

        internal static void ToggleOnEventTracking(IWorksheet worksheet, bool wasProtected) => Protect(worksheet, wasProtected);

        internal static void UnlockSheet(IWorksheet worksheet) => Unprotect(worksheet, out _);

        internal static void LockSheet(IWorksheet worksheet) => Protect(worksheet, true);

        internal static void RelockSheet(IWorksheet worksheet) => Protect(worksheet, true);

        internal static string GetExcelColumnName(int columnIndex) => GetExcelCharForColumnAtXCoord(columnIndex);
    }
}
