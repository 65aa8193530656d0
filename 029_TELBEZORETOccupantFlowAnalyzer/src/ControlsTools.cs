/*
 * Helpers for WinForms combo boxes. RefreshComboBoxItems replaces the item list and then calls
 * SelectComboBoxItem to reselect the previous text. SelectComboBoxItem tries an exact match first,
 * then a prefix match, and can fall back to the first item.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using TELBEZO.Analytics.Client;
using TELBEZO.Licensing.Client;
using TELBEZO.Util.CommonDialogs;
using SpreadsheetGear;

namespace TELBEZO.RET.OccupantFlowAnalyzer
{
    internal partial class ControlsTools
    {
        internal static void SelectComboBoxItem(ComboBox comboBox, string textToBeSelected, bool selectFirstIfNotFound = true)
        {
            var i = comboBox.FindStringExact(textToBeSelected);
            if (i < 0)
            {
                // Runs only when no exact match exists; it finds the first item that starts with
                // the text.
                i = comboBox.FindString(textToBeSelected, 0);
            }

            if (i > -1)
            {
                comboBox.SelectedIndex = i;
            }
            else if (selectFirstIfNotFound && comboBox.SelectedItem == null && comboBox.Items.Count > 0)
            {
                comboBox.SelectedIndex = 0;
            }
        }

        internal static void RefreshComboBoxItems(ComboBox comboBox, IEnumerable<object> newlist)
        {
            // Read before Clear, because clearing the items resets the text and selection.
            var itemText = comboBox.Text;
            comboBox.Items.Clear();
            foreach (var item in newlist)
            {
                comboBox.Items.Add(item);
            }
            SelectComboBoxItem(comboBox, itemText);
        }
    }
}
