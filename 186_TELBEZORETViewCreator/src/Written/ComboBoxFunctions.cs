using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TELBEZO.RET.ViewCreator
{
    /// <summary>Fills the filter combo boxes with enum values and reads the chosen one (written from its callers).</summary>
    internal static class ComboBoxFunctions
    {
        /// <summary>The comparison operators a name filter offers; the first is chosen.</summary>
        internal static void AddEnumValues(ComboBox comboBox)
        {
            AddEnumValues(comboBox, Enum.GetValues(typeof(ComparisonOperator)).Cast<ComparisonOperator>().Where(o => o != ComparisonOperator.Unknown));
        }

        /// <summary>The given values, after an empty entry that stands for no filter.</summary>
        internal static void AddEnumValues<T>(ComboBox comboBox, IEnumerable<T> values) where T : struct
        {
            Clear(comboBox);
            if (typeof(T) != typeof(ComparisonOperator))
            {
                comboBox.Items.Add(string.Empty);
            }

            foreach (T value in values)
            {
                comboBox.Items.Add(value);
            }

            if (comboBox.Items.Count > 0)
            {
                comboBox.SelectedIndex = 0;
            }
        }

        internal static void Clear(ComboBox comboBox)
        {
            comboBox.Items.Clear();
        }

        /// <summary>The chosen value, or null when the empty entry or nothing is chosen.</summary>
        internal static T? GetEnumValue<T>(ComboBox comboBox) where T : struct
        {
            return comboBox.SelectedItem is T value ? value : (T?)null;
        }

        internal static ComparisonOperator GetComparisonOperator(ComboBox comboBox)
        {
            return GetEnumValue<ComparisonOperator>(comboBox) ?? ComparisonOperator.Unknown;
        }
    }
}
