// FormMain's members the pieces call and no piece holds, written from their callers.
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Linq;
using Autodesk.Revit.DB;
using SpreadsheetGear;
using TELBEZO.Revit.DashboardData;
using ComboBox = System.Windows.Forms.ComboBox;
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

        /// <summary>The ids of the categories moved to the loaded list because their data were cached.</summary>
        private readonly System.Collections.Generic.HashSet<int> _loadedScheduleIds = new System.Collections.Generic.HashSet<int>();

        // FormMain.ProjectLoading/.ParameterLists: a parameter written to the category's worksheet = AddParameter; key schedule and category
        // parameters identified by 185's two pieces.
        private void AddPopulatedParameter(ListViewItem item, IWorksheet worksheet, UserSettings2DS settings, bool isTypeSheet, ScheduleField scheduleField)
            => AddParameter(item, worksheet, settings, isTypeSheet, scheduleField);
        private void WriteParameterFieldToProjectScheduleDefinitionRows(ListViewItem item, IWorksheet worksheet, UserSettings2DS settings, bool isTypeSheet, ScheduleField scheduleField)
            => AddParameter(item, worksheet, settings, isTypeSheet, scheduleField);
        private IWorksheet NewCategoryViewSchedule(CategoryItem categoryItem, UserSettings2DS settings) => SpecifyProjectParameterNames(categoryItem, settings);
        private void LoadPopulatedCategoryParameters(CategoryItem categoryItem, UserSettings2DS settings) => SpecifyProjectParameterNames(categoryItem, settings);
        private void LoadIndividualCategoryParameters(CategoryItem categoryItem, UserSettings2DS settings) => CheckAllEnables(settings);
        private void LoadModelCategoryParameters(CategoryItem categoryItem, UserSettings2DS settings)
        {
            List<ParameterItem> parameterItems = new List<ParameterItem>();
            IdentifyCategoryParameters(categoryItem, ref parameterItems);
        }
        private void LoadScheduleParameters(DashboardDS.ProjectScheduleDefinitionRow scheduleDefinitionRow, CategoryItem categoryItem, UserSettings2DS settings)
        {
            List<ParameterItem> parameterItems = new List<ParameterItem>();
            if (categoryItem.IsKeySchedule) IdentifyKeyScheduleParameters(categoryItem, ref parameterItems);
            else IdentifyCategoryParameters(categoryItem, ref parameterItems);
        }
        /// <summary>The category's saved parameters: each listed parameter whose row the category holds moves to the selected list.</summary>
        private void LoadParametersFromCategoryRow(UserSettings2DS.CategoryRow categoryRow)
        {
            foreach (UserSettings2DS.ParameterRow row in categoryRow.GetParameterRows())
                foreach (ListViewItem item in NCGIBNOEALJNLHAENLNAJFEFOCIHFHKOFBFC.Items)
                {
                    ParameterItem parameter = ParameterItemFunctions.GetParameterItem(item);
                    if (parameter != null && parameter.Name == row.Name && parameter.IsInstanceParameter == row.IsInstance)
                    {
                        NCGIBNOEALJNLHAENLNAJFEFOCIHFHKOFBFC.Items.Remove(item);
                        NJJKNGCDFKLDBPMCKNKJEIMGFIJNOEMALNIG.Items.Add(item);
                        break;
                    }
                }
        }
        /// <summary>The populated list in the order of the category's sorting rows (rows without a sorting row keep their place at the end).</summary>
        private void SortPopulatedListView(UserSettings2DS settings)
        {
            UserSettings2DS.CategoryRow categoryRow = CategoryTableFuntions.GetCategoryRow(CategoryItemFunctions.GetFirstSelectedListViewItemData(MainProjectListView), settings);
            if (categoryRow == null) return;
            List<string> order = categoryRow.GetParameterSortingRows().OrderBy(r => r.SortOrder).Select(r => r.ParameterName).ToList();
            List<ListViewItem> items = PopulatedListView.Items.Cast<ListViewItem>()
                .OrderBy(i => { int n = order.IndexOf(i.Text); return n < 0 ? int.MaxValue : n; }).ToList();
            PopulatedListView.Items.Clear();
            PopulatedListView.Items.AddRange(items.ToArray());
        }
        private void SetFormattingCheckboxes()
        {
            CategoryItem categoryItem = CategoryItemFunctions.GetFirstSelectedListViewItemData(MainProjectListView);
            checkBoxHideUnitSymbol.Checked = categoryItem != null && categoryItem.HideUnitSymbol;
        }
        /// <summary>Every second row of the list drawn in grey so the rows read apart.</summary>
        private static void AlternateListViewRowsForegroundColors(ListView listView)
        {
            foreach (ListViewItem item in listView.Items)
                if (item.Index % 2 == 1 && item.ForeColor == System.Drawing.SystemColors.WindowText) item.ForeColor = System.Drawing.Color.DimGray;
        }

        // FormMain.SortFilterControls: the filter rows, levels and preview.
        private void ApplyFilterRowDetails(UserSettings2DS.FilterRow filterRow) => LoadFilterOptions(filterRow);
        private void ApplyParameterFilterSettings(UserSettings2DS.CategoryRow categoryRow) => LoadParameterFilters(categoryRow);
        private void SaveFilterSettings(UserSettings2DS settings) => SaveFilter(settings);
        private void RefreshPreview(CategoryItem categoryItem, UserSettings2DS settings) => SpecifyProjectParameterNames(categoryItem, settings);
        private void RefreshPreview(UserSettings2DS settings) => SpecifyProjectParameterNames(settings);

        // FormMain.SortingAndReset: ResetForm's and RestoreCategorySelection's steps.
        /// <summary>Level and phase filters apply to element instances only: they are enabled for elements, not for types.</summary>
        private void SetTypesOnly(bool typesOnly) => SetIntersectingControlsEnabled(!typesOnly);

        // FormMain.GlobalCommands: the check-box flag raised while the code sets a check box, the parameter move and the settings.
        private bool _forceCheckActions;
        private bool IsPerformForceCheckActions() => _forceCheckActions;
        private void PerformForceCheckActions(bool on) => _forceCheckActions = on;
        private void RemoveHideShowUnitSymbolParameterCells(CategoryItem categoryItem, UserSettings2DS settings) => SpecifyProjectParameterNames(categoryItem, settings);
        private void UpdateTheSettingsFileAfterQuery(UserSettings2DS settings) => SaveParametersFromListView(settings);
        /// <summary>Exactly one category and at least one of its selected parameters picked: a move has something to map.</summary>
        internal bool IsSelectedParameterProbablyMappable()
            => PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD.SelectedItems.Count == 1 && NJJKNGCDFKLDBPMCKNKJEIMGFIJNOEMALNIG.SelectedItems.Count > 0;
        private static Dictionary<ComboBox, ParameterItem> GetComboBoxSelectedParameterAssociations(List<ComboBox> comboBoxes) => GetSelectedParameters(comboBoxes);

        // FormMain.ControlHandlers/.FilterRowHandlers: the menu and button handlers' actions.
        private void LoadCategories() => LoadCategories(false, Common.UserSettings2DS);
        private void LoadCategories(bool clearFirst, UserSettings2DS settings)
        {
            if (clearFirst) AMGKOLGLMOFEBMDAKNFPBBEAGCIBHLGHBKKJ.Items.Clear();
            ApplyProfileSettings(settings);
        }
        private void ApplySettings(UserSettings2DS settings) => RestoreCategorySelection(settings);
        private void ApplyUserSettings(UserSettings2DS settings) => RestoreCategorySelection(settings);
        private void SaveFormLayout() => SaveWindowSizeAndPos();
        private void FillCategoriesList(bool byType) => FillCategoryList(byType);
        private void FillSchedulesList() => FillScheduleList();
        /// <summary>The selected categories' worksheets written again and the spreadsheet shown.</summary>
        private void ExportToSpreadsheet()
        {
            SpecifyProjectParameterNames(Common.UserSettings2DS);
            OpenSpreadsheet();
        }
        /// <summary>The active worksheet's edits read back into the model (the spreadsheet form's import).</summary>
        private void ImportFromSpreadsheet() => Common.GetSpreadsheetForm().ImportFromSpreadSheet(true, false);
        private void OpenSpreadsheet()
        {
            FormSpreadSheet form = Common.GetSpreadsheetForm();
            if (form == null) return;
            form.Show();
            form.Activate();
        }
        /// <summary>The settings after an edit: written to the current settings file (the last one saved) when there is one;
        /// otherwise they stay in memory until saved.</summary>
        private void SaveSettings(UserSettings2DS settings)
        {
            string path = LastSettingsFile();
            if (path != null) settings.WriteXml(path);
        }
        private void SaveSettingsAs(UserSettings2DS settings) => SettingsFunctions.ExportSettings(settings);
        private void ExportSettings(UserSettings2DS settings) => SettingsFunctions.ExportSettings(settings);
        /// <summary>The settings saved to the current settings file when asked to and there is one (stamped, as the export
        /// does), else exported to a file the user picks (SettingsFunctions.ExportSettings).</summary>
        private void SaveSettings(bool toCurrentFile, UserSettings2DS settings)
        {
            string path = toCurrentFile ? LastSettingsFile() : null;
            if (path == null)
            {
                SettingsFunctions.ExportSettings(settings);
                return;
            }
            SettingsInfoTableFunctions.UpdateSettingsInfoInSettingsFile(Common.GetActiveDocument(), settings);
            settings.WriteXml(path);
        }
        private static string LastSettingsFile()
        {
            StringCollection recent = UserSettings.Default.LastSavedSettingsFilePath;
            return recent != null && recent.Count > 0 && !string.IsNullOrWhiteSpace(recent[0]) ? recent[0] : null;
        }
        private void LoadSettings(UserSettings2DS settings) => ImportSettings(settings);
        private void ImportSettings(UserSettings2DS settings)
        {
            if (SettingsFunctions.ImportSettings(settings) != null) RestoreCategorySelection(settings);
        }
        private void ResetSettings(UserSettings2DS settings) => ResetForm(true, true, false, settings);
        private void ClearSettings(UserSettings2DS settings) => ResetForm(true, false, false, settings);
        private void SaveSettingsToProject(UserSettings2DS settings) => SettingsFunctions.AdvancedSaveSettingsToDocument(Common.GetActiveDocument(), settings);
        private void LoadSettingsFromProject(UserSettings2DS settings)
        {
            if (SettingsFunctions.SetActiveRevitModelWithUploadToUserFunctionalityDefaultSettings(Common.GetActiveDocument(), settings) != null)
                RestoreCategorySelection(settings);
        }
        private void CheckAllCategories(UserSettings2DS settings) => SetAllChecked(PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD, true);
        private void UncheckAllCategories(UserSettings2DS settings) => SetAllChecked(PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD, false);
        private void CheckAllParameters(UserSettings2DS settings) => SetAllChecked(NJJKNGCDFKLDBPMCKNKJEIMGFIJNOEMALNIG, true);
        private void UncheckAllParameters(UserSettings2DS settings) => SetAllChecked(NJJKNGCDFKLDBPMCKNKJEIMGFIJNOEMALNIG, false);
        private static void SetAllChecked(ListView listView, bool isChecked)
        {
            foreach (ListViewItem item in listView.Items) item.Checked = isChecked;
        }
        private void ReloadData() => RefreshAll(true, true, true, Common.UserSettings2DS);
        /// <summary>The form emptied (the settings kept) and the lists filled again from the model; the settings then select
        /// their categories again.</summary>
        private void RefreshAll(bool categories, bool parameters, bool workbook, UserSettings2DS settings)
        {
            ResetForm(false, false, workbook, settings);
            if (categories) ApplyProfileSettings(settings);
        }
        private void UpdateParameterSelection(UserSettings2DS settings) => SaveParametersFromListView(settings);

        // FormMain.DashboardHandlers: the toolbar and list handlers' actions.
        private void RefreshDashboardsAndReload(UserSettings2DS settings) => RefreshAll(true, true, true, settings);
        private void ShowAboutDialog() => BGlobalAbout_Click();
        private void UpdateProjectAndExportOptionsFromActiveSettingsGroup() => CheckAllEnables(Common.UserSettings2DS);
        private ListViewItem GetEditedTreeViewItem() => _editedListViewItem;
        private void ReloadSpreadsheet() => SpecifyProjectParameterNames(Common.UserSettings2DS);
        /// <summary>The edited parameter's check mark shown on its item.</summary>
        private void SetEditedParameterItemControlsValues(ListViewItem item, UserSettings2DS settings)
        {
            ParameterItem parameter = ParameterItemFunctions.GetParameterItem(item);
            if (parameter != null) item.Checked = parameter.IsChecked();
        }
        /// <summary>A cancelled load leaves the selected category's item (the one whose data were asked for).</summary>
        private CategoryItem CreateCategoryItem() => CategoryItemFunctions.GetFirstSelectedListViewItemData(PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD);
        private void FormSetupStuff() => RefreshAll(true, true, false, Common.UserSettings2DS);
        private void ReloadCategories() => ApplyProfileSettings(Common.UserSettings2DS);
        private void ReloadParameters()
        {
            CategoryItem categoryItem = CategoryItemFunctions.GetFirstSelectedListViewItemData(PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD);
            if (categoryItem != null) LoadCategoryParameters(categoryItem, Common.UserSettings2DS);
        }
        private void RefreshParameterTable(UserSettings2DS settings) => SaveParametersFromListView(settings);
        private void OpenCurrentLogFile()
        {
            string path = Common.GetAddInLogFilePath();
            if (File.Exists(path)) Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
        }

        // 184's FormMain.cs: the constructor's steps.
        private void InitializeAdvancedSettingsBar() => SetParameterGroupVisible(true);
        private void AddListingOptions() => ApplyProfileSettings(Common.UserSettings2DS);
        private void OnUpdateStarted() => CheckAllEnables(Common.UserSettings2DS);
        private void Common_GetProjectDataCompletedEvent(object sender, TELBEZO.Revit.DashboardDAL.GetProjectDataCompletedEventArgs e) => LoadDataAsyncCompleted(sender, e);
        /// <summary>The file logging menu: the clicked entry is the one checked.</summary>
        private void tsddb_FileLogging_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            foreach (ToolStripItem item in tsddb_FileLogging.DropDownItems)
                if (item is ToolStripMenuItem menuItem) menuItem.Checked = item == e.ClickedItem;
        }

        /// <summary>Links ignored: unloaded for this session, as deactivating does (without rebuilding the form).</summary>
        private void IgnoreAllLinks(UserSettings2DS settings) => SettingsFunctions.DeactivateAllLinks(Common.GetActiveDocument(), settings);
        /// <summary>Values pushed into the model: the spreadsheet's edits imported.</summary>
        private void PushParameterValues(UserSettings2DS settings) => ImportFromSpreadsheet();
        /// <summary>Values pulled from the model: the selected categories exported to the spreadsheet.</summary>
        private void PullParameterValues(Document document, UserSettings2DS settings) => ExportToSpreadsheet();
        /// <summary>A category that can't be handled: its settings deleted.</summary>
        private void ResetCategorySettings(CategoryItem item, UserSettings2DS settings)
        {
            if (item != null) CategoryTableFuntions.deleteCategory(item, settings);
        }
    }
}
