// CategoryItemFunctions' look-up of a list item's category item under the name SpreadsheetFunctions calls it by.
namespace TELBEZO.RET.SpreadsheetLink
{
    partial class CategoryItemFunctions
    {
        internal static CategoryItem GetCategoryItemFromListView(System.Windows.Forms.ListViewItem item) => GetCategoryItem(item);
    }
}
