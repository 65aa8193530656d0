// CategoryTableFuntions' members under the other names the pieces call them by: finding a category's row in the
// settings (from a list, a list item, a category item or a parameter item) and finding or adding it.
using System.Windows.Forms;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class CategoryTableFuntions
    {
        internal static UserSettings2DS.CategoryRow GetCategoryRow(ListView list, UserSettings2DS settings) => getCategoryRow(list, settings);
        internal static UserSettings2DS.CategoryRow GetCategoryRow(ListViewItem item, UserSettings2DS settings) => getCategoryRow(item, settings);
        internal static UserSettings2DS.CategoryRow GetCategoryRow(CategoryItem item, UserSettings2DS settings) => getCategoryRow(item, settings);
        internal static UserSettings2DS.CategoryRow GetCategoryRow(ParameterItem item, UserSettings2DS settings) => getCategoryRow(item, settings);
        internal static UserSettings2DS.CategoryRow FindCategoryRow(CategoryItem item, UserSettings2DS settings) => getCategoryRow(item, settings);
        internal static UserSettings2DS.CategoryRow FindCategoryRow(ListViewItem item, UserSettings2DS settings) => getCategoryRow(item, settings);
        internal static UserSettings2DS.CategoryRow GetSelectedCategoryItemRow(ListView list, UserSettings2DS settings) => getCategoryRow(list, settings);
        internal static UserSettings2DS.CategoryRow GetOrCreateCategoryRow(CategoryItem item, UserSettings2DS settings) => findOrAddCategory(item, settings);
    }
}
