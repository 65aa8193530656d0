// FormCreateElement's answers under the names ElementFunctions reads them by: the level chosen, the sheets' check box
// (no title block: a placeholder sheet) and the check box shown when asked to keep the answer for the rows to come.
using Autodesk.Revit.DB;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class FormCreateElement
    {
        internal Level FLevel => Level;
        internal bool IsPlaceholderToBeCreated => TitleblocksLoaded;
        internal bool IsDefaultValueToBeUsed => LevelsLoaded;
    }
}
