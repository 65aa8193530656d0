// ParameterItemFunctions' list of a list view's parameter items (GetParameterItemList) under the name FormMain calls it by.
using System.Collections.Generic;
using System.Windows.Forms;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class ParameterItemFunctions
    {
        internal static List<ParameterItem> GetParameterItems(ListView listView) => GetParameterItemList(listView);
    }
}
