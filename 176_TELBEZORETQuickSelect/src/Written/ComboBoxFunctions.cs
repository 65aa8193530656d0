using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.RET.QuickSelect
{
    /// <summary>
    /// Fills and reads the search combos of the main form. Every item is a DictionaryEntry: its Key the value (a
    /// scope, a filter element, a category row, a parameter, an operator, a number) and its Value the text shown.
    /// Written from its callers.
    /// </summary>
    internal static class ComboBoxFunctions
    {
        internal const string NoneText = "[None]";

        private sealed class ParameterItem
        {
            internal Parameter Parameter;
            internal bool IsInstance;
        }

        private static void Fill(ComboBox comboBox, IEnumerable<DictionaryEntry> items)
        {
            comboBox.BeginUpdate();
            comboBox.Items.Clear();
            comboBox.DisplayMember = "Value";
            foreach (DictionaryEntry item in items) comboBox.Items.Add(item);
            comboBox.EndUpdate();
            if (comboBox.Items.Count > 0) comboBox.SelectedIndex = 0;
        }

        private static object SelectedKey(ComboBox comboBox) => comboBox.SelectedItem is DictionaryEntry entry ? entry.Key : null;

        /// <summary>Selects the first item that passes; with none, the selection is left as it was.</summary>
        private static bool Select(ComboBox comboBox, Func<DictionaryEntry, bool> test)
        {
            for (int i = 0; i < comboBox.Items.Count; i++)
            {
                if (comboBox.Items[i] is DictionaryEntry entry && test(entry))
                {
                    comboBox.SelectedIndex = i;
                    return true;
                }
            }
            return false;
        }

        internal static void BindScopeComboBox(ComboBox comboBox)
        {
            Fill(comboBox, new[]
            {
                new DictionaryEntry(SelectionScope.Project, "Entire project"),
                new DictionaryEntry(SelectionScope.ActiveView, "Active view"),
                new DictionaryEntry(SelectionScope.CurrentSelection, "Current selection"),
            });
        }

        /// <summary>The document's parameter filters by name, after a [None] item.</summary>
        internal static void BindFiltersComboBox(ComboBox comboBox, Document document)
        {
            IEnumerable<DictionaryEntry> filters = new FilteredElementCollector(document).OfClass(typeof(ParameterFilterElement))
                .OrderBy(f => f.Name).Select(f => new DictionaryEntry(f, f.Name));
            Fill(comboBox, new[] { new DictionaryEntry(null, NoneText) }.Concat(filters));
        }

        /// <summary>The categories of the active document's placed elements, by name.</summary>
        internal static void BindCategoriesComboBox(ComboBox comboBox)
        {
            BindCategoriesComboBox(comboBox, new FilteredElementCollector(Common.GetUIDocument().Document).WhereElementIsNotElementType());
        }

        /// <summary>For the current selection: the categories of the selected elements only.</summary>
        internal static void BindCategoriesComboBox(ComboBox comboBox, SelectionScope scope, UIDocument uiDocument)
        {
            BindCategoriesComboBox(comboBox, ElementFunctions.GetElements(uiDocument, scope, BuiltInCategory.INVALID, null));
        }

        private static void BindCategoriesComboBox(ComboBox comboBox, IEnumerable<Element> elements)
        {
            DashboardDS.CategoryDataTable categories = new DashboardDS().Category;
            foreach (BuiltInCategory category in elements.Where(e => e.Category != null).Select(e => e.BuiltInCategory).Distinct())
            {
                categories.AddCategoryRow((int)category, category.ToString(), ElementFunctions.GetCategoryName(category));
            }
            Fill(comboBox, categories.OrderBy(c => c.DisplayName).Select(c => new DictionaryEntry(c, c.DisplayName)));
        }

        /// <summary>
        /// The parameters of the elements, each once by name: instance parameters, then (when asked) those of their
        /// types; the text carries the instance or type mark that ApplySettingsToControls appends.
        /// </summary>
        internal static void PopulateParameterComboBox(ComboBox comboBox, List<Element> elements, BuiltInCategory category, bool includeTypeParameters)
        {
            Dictionary<string, ParameterItem> found = new Dictionary<string, ParameterItem>();
            foreach (Element element in elements)
            {
                Add(found, element, true);
                Element type = includeTypeParameters ? element.Document.GetElement(element.GetTypeId()) : null;
                if (type != null) Add(found, type, false);
            }
            Fill(comboBox, new[] { new DictionaryEntry(null, NoneText) }
                .Concat(found.OrderBy(p => p.Key, StringComparer.OrdinalIgnoreCase).Select(p => new DictionaryEntry(p.Value, p.Key))));
        }

        private static void Add(Dictionary<string, ParameterItem> found, Element element, bool isInstance)
        {
            foreach (Parameter parameter in element.Parameters)
            {
                string text = parameter.Definition.Name + StringTable.Get(isInstance ? 7068 : 7094);
                if (!found.ContainsKey(text)) found[text] = new ParameterItem { Parameter = element.LookupParameter(parameter.Definition.Name), IsInstance = isInstance };
            }
        }

        /// <summary>The operators that fit the parameter's storage: comparisons of size for numbers, of text otherwise.</summary>
        internal static void PopulateComparisonOperatorComboBox(Parameter parameter, ComboBox comboBox, bool addNoneItem, bool enable)
        {
            IEnumerable<ComparisonOperator> operators = ParameterFunctions.IsNumeric(parameter)
                ? new[] { ComparisonOperator.Equal, ComparisonOperator.DoesNotEqual, ComparisonOperator.GreaterThan, ComparisonOperator.GreaterThanOrEqualTo, ComparisonOperator.LessThan, ComparisonOperator.LessThanOrEqualTo }
                : ParameterFunctions.GetCaseSensitiveOperators();
            if (addNoneItem) operators = new[] { ComparisonOperator.Invalid }.Concat(operators);
            Fill(comboBox, operators.Select(o => new DictionaryEntry(o, o == ComparisonOperator.Invalid ? NoneText : o.ToString())));
            comboBox.Enabled = enable;
        }

        /// <summary>The values the parameter has on the elements (on their types for a type parameter), each once.</summary>
        internal static void PopulateValuesComboBox(Document document, ComboBox comboBox, Parameter parameter, bool isInstanceParameter, List<Element> elements)
        {
            SortedDictionary<string, decimal?> values = new SortedDictionary<string, decimal?>(StringComparer.OrdinalIgnoreCase);
            foreach (Element element in elements)
            {
                Parameter value = ParameterFunctions.GetParameter(element, parameter.Id.IntegerValue, parameter.Definition.Name, isInstanceParameter, document);
                string text = value == null ? null : value.AsValueString() ?? value.AsString();
                if (text != null && !values.ContainsKey(text)) values[text] = ParameterFunctions.GetValueInSystemUnit(value);
            }
            Fill(comboBox, values.Select(v => new DictionaryEntry(v.Value, v.Key)));
        }

        internal static SelectionScope GetSelectedScope(ComboBox comboBox) => SelectedKey(comboBox) is SelectionScope scope ? scope : SelectionScope.Project;

        internal static ParameterFilterElement GetSelectedFilter(ComboBox comboBox) => SelectedKey(comboBox) as ParameterFilterElement;

        internal static DashboardDS.CategoryRow GetSelectedCategoryRow(ComboBox comboBox) => SelectedKey(comboBox) as DashboardDS.CategoryRow;

        internal static Parameter GetSelectedParameter(ComboBox comboBox) => GetSelectedParameter(comboBox, out bool isInstance);

        internal static Parameter GetSelectedParameter(ComboBox comboBox, out bool isInstance)
        {
            ParameterItem item = SelectedKey(comboBox) as ParameterItem;
            isInstance = item?.IsInstance ?? false;
            return item?.Parameter;
        }

        internal static ComparisonOperator? GetSelectedComparisonOperator(ComboBox comboBox) => SelectedKey(comboBox) as ComparisonOperator?;

        /// <summary>The value's text and, for a number, the number in Revit's own units (the listed value's, or the typed text's).</summary>
        internal static void GetValue(ComboBox comboBox, out string valueAsString, out decimal? valueInSystemUnit)
        {
            valueAsString = comboBox.Text;
            valueInSystemUnit = comboBox.SelectedItem is DictionaryEntry listed && (string)listed.Value == valueAsString ? listed.Key as decimal? : null;
            if (valueInSystemUnit == null && decimal.TryParse(valueAsString, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal typed)) valueInSystemUnit = typed;
        }

        internal static void SelectScope(SelectionScope scope, ComboBox comboBox) => Select(comboBox, e => e.Key is SelectionScope s && s == scope);

        internal static void SelectFilter(string filterName, ComboBox comboBox) => Select(comboBox, e => e.Key != null && (string)e.Value == filterName);

        internal static void SelectCategory(int categoryId, ComboBox comboBox) => Select(comboBox, e => e.Key is DashboardDS.CategoryRow c && c.ID == categoryId);

        internal static void SelectParameter(string parameterText, ComboBox comboBox) => Select(comboBox, e => e.Key != null && (string)e.Value == parameterText);

        internal static void SelectComparisonOperator(ComparisonOperator comparisonOperator, ComboBox comboBox) => Select(comboBox, e => e.Key is ComparisonOperator o && o == comparisonOperator);

        /// <summary>Selects the listed value of that text; a value not listed is put in as typed text.</summary>
        internal static void SetValue(string valueAsString, decimal? valueInSystemUnit, ComboBox comboBox)
        {
            if (!Select(comboBox, e => (string)e.Value == valueAsString)) comboBox.Text = valueAsString;
        }
    }
}
