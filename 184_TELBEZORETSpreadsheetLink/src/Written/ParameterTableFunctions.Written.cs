// ParameterTableFunctions' members under the other names the pieces call them by: adding a list item's parameter to
// the settings finds its row or adds it.
using System.Windows.Forms;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class ParameterTableFunctions
    {
        internal static UserSettings2DS.ParameterRow AddParameterRow(ListViewItem item, UserSettings2DS settings) => GetParameterRowFromParameterListItem(item, settings);
    }
}
