// CategoryItemFunctions' lookup of a list's (or list item's) category item under the other names the pieces call it by.
using System.Windows.Forms;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class CategoryItemFunctions
    {
        internal static CategoryItem getSelectedCategoryItem(ListView listView) => GetCategoryItem(listView);
        internal static CategoryItem getSelectedCategoryItem(ListViewItem item) => GetCategoryItem(item);
        internal static CategoryItem GetSelectedCategoryItem(ListView listView) => GetCategoryItem(listView);
        internal static CategoryItem GetFirstSelectedListViewItemData(ListView listView) => GetCategoryItem(listView);
        internal static CategoryItem GetFirstSelectedListViewItemData(ListViewItem item) => GetCategoryItem(item);
        internal static CategoryItem GetCategoryItemHeld(ListView listView) => GetCategoryItem(listView);
        internal static CategoryItem GetCategoryItemFromListView(ListView listView) => GetCategoryItem(listView);
    }
}
