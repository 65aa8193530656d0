// Members of the settings-table, project-data and filter helper classes that FormMain's pieces call and no piece holds
// (group 21d): the first commit's members under the names FormMain calls them by, and the few small steps no member does.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class ParameterTableFunctions
    {
        /// <summary>A parameter checked or unchecked: a checked one has its row in the settings, an unchecked one none.</summary>
        internal static void UpdateParameterItem(ParameterItem item, UserSettings2DS settings)
        {
            if (item.IsChecked()) GetParameterRowFromParameterListItem(item, settings);
            else DeleteParameterRowFromParameterListItem(item, settings);
        }
        /// <summary>The formula of a calculated column stored on its parameter row.</summary>
        internal static UserSettings2DS.ParameterRow SaveFormula(SpreadsheetGear.IRange cell, string formula, UserSettings2DS settings)
            => GetParameterRowFromParameterPlacement(cell, formula, settings);
        /// <summary>The category's parameter filters cleared (its filter rows deleted).</summary>
        internal static void ClearCategoryParametersEnable(UserSettings2DS.CategoryRow categoryRow)
        {
            if (categoryRow == null) return;
            foreach (UserSettings2DS.ParameterFilterRow row in categoryRow.GetParameterFilterRows().ToList()) row.Delete();
        }
        /// <summary>The parameter's own filter rows in its category deleted.</summary>
        internal static void ClearCategoryParameterEnable(ParameterItem item, UserSettings2DS settings)
        {
            UserSettings2DS.CategoryRow categoryRow = item == null ? null : CategoryTableFuntions.GetCategoryRow(item, settings);
            if (categoryRow == null) return;
            foreach (UserSettings2DS.ParameterFilterRow row in categoryRow.GetParameterFilterRows().Where(r => r.Name == item.Name).ToList()) row.Delete();
        }
    }

    partial class ParameterFilterTableFunctions
    {
        internal static UserSettings2DS.ParameterFilterRow UpdateParameterFilter(UserSettings2DS.CategoryRow categoryRow, string name, bool isInstance, int parameterTypeId,
            ComparisonOperator comparison, string valueText, decimal? value, bool enabled, int filterOrder)
            => UpdateParameterFilterRow(categoryRow, name, isInstance, parameterTypeId, comparison, valueText, value, enabled, filterOrder);
        internal static void UnconfigureParameterFilter(int filterOrder, UserSettings2DS.CategoryRow categoryRow, DashboardDS.ProjectFamilyParameterDefinitionRow parameterRow, bool skipOrderCheck)
            => DeleteParameterFilterRowIfExists(filterOrder, categoryRow, parameterRow, skipOrderCheck);
    }

    partial class FilterTableFunctions
    {
        internal static UserSettings2DS.FilterRow GetFilterRow(UserSettings2DS.CategoryRow categoryRow) => GetFilterRowForCategoryRow(categoryRow);
        internal static UserSettings2DS.FilterRow UpdateFilterRow(UserSettings2DS.CategoryRow categoryRow, bool designOptionPrimary, bool activeView, bool logicalAny,
            bool level, bool phaseCreated, string phaseCreatedName, bool phaseDemolished, string phaseDemolishedName, bool phaseExisted, string phaseExistedName, bool designOptionPrimaryAndMainModel)
            => UpdateFilterRowForCategory(categoryRow, designOptionPrimary, activeView, logicalAny, level, phaseCreated, phaseCreatedName, phaseDemolished, phaseDemolishedName,
                phaseExisted, phaseExistedName, designOptionPrimaryAndMainModel);
    }

    partial class SpreadsheetFunctions
    {
        /// <summary>Exactly one category picked, and it is a category item.</summary>
        internal static bool VerifySelectedCatagory(ListView categories) => categories.SelectedItems.Count == 1 && categories.SelectedItems[0].Tag is CategoryItem;
    }

    partial class CategoryTableFuntions
    {
    }

    partial class ProjectDataFunctions
    {
        internal static DashboardDS ReadProjectFamilyParameterDefinitionTable(CategoryItem categoryItem) => GetProjectData(categoryItem);
        /// <summary>A category's project data kept in the cache (replacing what it held).</summary>
        internal static void SetCategoryData(int categoryId, bool isTypesOnly, DashboardDS data)
        {
            Common.RemoveCachedDashboardDSObject(categoryId, isTypesOnly);
            if (data != null) Common.AddDashboardDSObjectToCache(categoryId, isTypesOnly, data);
        }
    }

    partial class CategoryFilterFunctions
    {
    }

    partial class FamilyParameterDefinitionTableFunctions
    {
        internal static List<DashboardDS.ProjectFamilyParameterDefinitionRow> GetAllFamilyParameterDefinitionRows(CategoryItem categoryItem) => AvailableParametersViaCategoryItem(categoryItem);
    }

    partial class ParameterFunctions
    {
        /// <summary>A virtual parameter takes a value unless it is read-only.</summary>
        internal static bool CanSetVaueOnVirtualParameter(DashboardDS.ProjectFamilyParameterDefinitionRow row) => !row.IsReadOnly;
    }

    partial class LevelFunctions
    {
        internal static List<Level> GetLevels(Document document) => LevelsFromActiveDoc(document);
    }

    partial class ParameterItemFunctions
    {
        internal static ParameterItem GetParameterInfo(ListViewItem item) => GetParameterItem(item);
    }

    partial class ComboBoxFunctions
    {
        /// <summary>A parameter added to the spreadsheet is offered in each of the given combo boxes (once).</summary>
        internal static void SetItemAdding(List<System.Windows.Forms.ComboBox> comboBoxes, ListViewItem item)
        {
            ParameterItem parameter = ParameterItemFunctions.GetParameterItem(item);
            foreach (System.Windows.Forms.ComboBox comboBox in comboBoxes)
                if (!comboBox.Items.OfType<ComboBoxItem>().Any(i => i.GetTag() == parameter))
                    comboBox.Items.Add(new ComboBoxItem(item.Text, parameter));
        }
    }

    partial class MultiCategoryScheduleParameters
    {
        /// <summary>The schedule these parameters belong to (its id), and the values kept per parameter.</summary>
        internal int MultiCategorySchedule => CategoryId;
        internal Dictionary<int, ParameterValue> SPLNystore => Values;
        internal void AddParameter(Parameter parameter, SchedulableField field) => Add(parameter, field);
    }

    partial class CategoryItem
    {
        /// <summary>The schedule's definition row, null for a category (ScheduleDefinition throws there).</summary>
        internal DashboardDS.ProjectScheduleDefinitionRow GetScheduleDefinitionOrNull() => scheduleDefinition;
        internal bool IsModelCategory() => !IsSchedule;
        /// <summary>A category read from the open model (a schedule's data come from the project data cache).</summary>
        internal bool IsLive() => !IsSchedule;
        internal int MultiCategorySchedule => Id;
    }

    partial class ParameterItem
    {
        /// <summary>The parameter has a filter row in its category's settings.</summary>
        internal bool HasFilters()
        {
            UserSettings2DS.CategoryRow categoryRow = CategoryTableFuntions.GetCategoryRow(this, Common.UserSettings2DS);
            return categoryRow != null && categoryRow.GetParameterFilterRows().Any(r => r.Name == Name);
        }
    }

    partial class FormMain
    {
        // What FormMain's pieces ask the main form (Common.GetInstance()) for: the spreadsheet window's workbook, a category's worksheet.
        internal SpreadsheetGear.IWorkbook GetWorkbookFromCurrentTab() => Common.GetSpreadsheetForm()?.GetActiveWorkbook();
        internal SpreadsheetGear.IWorkbook GetCurrentlySelectedProjectWorkbook() => GetWorkbookFromCurrentTab();
        internal SpreadsheetGear.IWorksheet CreateProjectWorksheet(CategoryItem categoryItem, Document document, List<ParameterItem> parameterItems, UserSettings2DS settings)
            => Common.GetSpreadsheetForm().OpenSpreadsheetForParamsInThisDocument(categoryItem, document, parameterItems, settings);
    }
}
