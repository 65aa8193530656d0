// FormUnprotectWorksheet's answer under the name FormSpreadSheet reads it by.
namespace TELBEZO.RET.SpreadsheetLink
{
    partial class FormUnprotectWorksheet
    {
        internal bool IsConfirmed() => IsPasswordCorrect;
    }
}
