// ComboBoxFunctions' members under the names the pieces give them.
using System.Collections.Generic;
using System.Windows.Forms;

namespace TELBEZO.RET.SpreadsheetLink
{
    internal partial class ComboBoxFunctions
    {
        internal static void InitializeComboBox(ComboBox comboBox) => AddEnumValuesToComboboxSource(comboBox);
        internal static SourceType GetSelectedSourceType(ComboBox comboBox) => GetSourceTypeFromComboBox(comboBox);
        internal static void InitializeParameterComboBox(ComboBox comboBox) => AddDefaultValueToBackgroundValues(comboBox);
        internal static void FillParameterComboBox(ComboBox comboBox, List<ListViewItem> items) => AddDefaultValueToBackgroundValues(comboBox, items);
        internal static void LoadFilterValues(ComboBox conditionCombo, ComboBox sourceCombo, ComboBox valueCombo, ListView categories)
            => DoThingsWhenComparisonComboBoxChanges(sourceCombo, conditionCombo, valueCombo, categories);
    }
}
