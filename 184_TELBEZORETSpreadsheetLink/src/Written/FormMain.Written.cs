// FormMain's members the pieces call and no piece holds, written from their callers.
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class FormMain
    {
        /// <summary>Opens the folder of the add-in's log file (every log button, menu item and link calls this).</summary>
        private void OpenLogFileLocation()
        {
            string folder = Path.GetDirectoryName(Common.GetAddInLogFilePath());
            if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder))
                Process.Start(new ProcessStartInfo(folder) { UseShellExecute = true });
        }

        /// <summary>The loading flag the pieces read while filling the controls (the same flag as _initializingValues).</summary>
        private bool IsLoading() => _initializingValues;
        private void SetLoading(bool loading) => _initializingValues = loading;

        /// <summary>One category picked in the categories list (the category item functions need exactly one).</summary>
        private bool HasSelectedCategory() => SpreadsheetCategoriesListView.SelectedItems.Count == 1;
        private ListViewItem GetSelectedCategoryListViewItem() => SpreadsheetCategoriesListView.SelectedItems[0];

        /// <summary>The category's settings after a filter control changed: UpdateFilterSettings.</summary>
        private void UpdateCategorySettings(UserSettings2DS settings) => UpdateFilterSettings(settings);

        /// <summary>A filter row's parameter, condition or source changed: its value list is loaded again and the filters saved.</summary>
        private void RefreshFilterRow(ComboBox parameterCombo, ComboBox conditionCombo, ComboBox sourceCombo, ComboBox valueCombo, int row, UserSettings2DS settings)
        {
            ComboBoxFunctions.LoadFilterValues(conditionCombo, sourceCombo, valueCombo, categoryListView);
            UpdateFilterSettings(settings);
        }

        /// <summary>A filter row's check box: EnableFilterBox; its other controls: HandlePOpChange.</summary>
        private void EnableFilterRow(bool isEnabled, ComboBox parameterCombo, ComboBox conditionCombo, ComboBox valueCombo, int index, UserSettings2DS settings)
            => EnableFilterBox(isEnabled, parameterCombo, conditionCombo, valueCombo, index, settings);
        private void UpdateFilterRow(CheckBox checkBox, ComboBox parameterCombo, ComboBox conditionCombo, ComboBox valueCombo, int index, UserSettings2DS settings)
            => HandlePOpChange(checkBox, parameterCombo, conditionCombo, valueCombo, index, settings);

        /// <summary>The form's document is still open.</summary>
        private bool CheckDocumentValid() => Common.IsDocumentValid(m_document);

        // The same members under the obfuscated names the pieces call them by.
        private bool MLADKBKIHIDOMEMJOHMLDIBDCAKOCGNHCHIO() => IsLoading();
        private bool ECENBHPGBKLCEGNEDHHEOACBBJDBKIDFGKCK() => CheckDocumentValid();
        private void PLLECBAOOGNMBEFNPGHDDCNBBHLFKPPKHPBB(ListView listView) => UpdateColumnWidth(listView);
        private SpreadsheetGear.IWorksheet PBFNMMAAOMOJDOOCMPGPLBJGFKOBHIOKANGL(CategoryItem category, UserSettings2DS settings) => SpecifyProjectParameterNames(category, settings);
        private void PBFNMMAAOMOJDOOCMPGPLBJGFKOBHIOKANGL(UserSettings2DS settings) => SpecifyProjectParameterNames(settings);
        private void NABENPIEPJGPCFCPDKBJPBCCHBDGLGGCFMNC(UserSettings2DS settings) => CheckAllEnables(settings);

        /// <summary>The ids of the categories moved to the loaded list because their data were cached.</summary>
        private readonly System.Collections.Generic.HashSet<int> POBFGLHHMBEBAOJACMNNFCDPGHJEDGFBGFLM = new System.Collections.Generic.HashSet<int>();
    }
}
