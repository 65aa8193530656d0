/*
 * Removes every ParameterSorting row of a category. The CategoryItem is resolved to its category
 * row through CategoryTableFuntions.FindCategoryRow, and each related row is marked deleted.
 * Accepting changes on the ParameterSorting table alone then removes them, while edits in other
 * tables stay pending.
 */
using System;
using TELBEZO.RET.SpreadsheetLink.Properties;

namespace TELBEZO.RET.SpreadsheetLink
{
    internal class ParameterSortingTableFunctions
    {


        internal static void DeleteAllParameterSortingRowsForCategoryItem(CategoryItem categoryItem,  UserSettings2DS userSettingsDS)
        {
            if (categoryItem == null) { throw new ArgumentNullException(Resources.TXT_E_AddOrderParameterRow_0_Is_NULL); }
            if (userSettingsDS == null) { throw new ArgumentNullException(Resources.TXT_E_UserSettingsDS_Null); }

            UserSettings2DS.CategoryRow categoryRow = CategoryTableFuntions.FindCategoryRow(categoryItem, userSettingsDS);

            foreach (var oParameterSortingRow in categoryRow.GetParameterSortingRows())
            {
                oParameterSortingRow.Delete();
            }
            userSettingsDS.ParameterSorting.AcceptChanges();
        }


    }
}
