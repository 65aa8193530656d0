// FormCreateElement's answers under the names ElementFunctions and FormSpreadSheet read them by: the level chosen, the
// sheets' check box (no title block: a placeholder sheet), the check box shown when asked to keep the answer for the
// rows to come; for one element added from the spreadsheet: the dialog opened for a category alone, its title as the
// transaction's name, the name typed (materials), the title block's name, a token that stands for the new element
// until it has an id, and the category it creates.
using System;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class FormCreateElement
    {
        internal Level FLevel => Level;
        internal bool IsPlaceholderToBeCreated => TitleblocksLoaded;
        internal bool IsDefaultValueToBeUsed => LevelsLoaded;

        internal FormCreateElement(BuiltInCategory category) : this(category, null, false) { }

        private readonly string _fakeGuid = Guid.NewGuid().ToString();
        internal string GetTransactionText() => Text;
        internal string GetName() => MaterialName;
        internal string GetSymbolName() => Titleblock?.Name ?? string.Empty;
        internal string GetStringFakeGUID() => _fakeGuid;
        internal BuiltInCategory GetFormCreateElementMode() => myCategory;
    }
}
