// CategoryTableFuntions' look-up of a category row by the category's id.
using System.Linq;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class CategoryTableFuntions
    {
        internal static UserSettings2DS.CategoryRow GetCategoryFromCategoryId(int categoryId, UserSettings2DS settings)
            => settings.Category.FirstOrDefault(row => row.ElementID == categoryId);
    }
}
