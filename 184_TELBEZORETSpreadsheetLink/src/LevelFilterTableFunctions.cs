/*
 * Replaces the LevelFilter rows of a category with a new list of level names, each stored with the
 * category's element ID and types-only flag.
 */
using System;
using System.Collections.Generic;
using TELBEZO.Revit.DashboardData;
using TELBEZO.RET.SpreadsheetLink.Properties;

namespace TELBEZO.RET.SpreadsheetLink
{
    internal partial class LevelFilterTableFunctions
    {


        /// <summary>
        /// Marks each related row deleted; the rows are fetched once before the loop starts.
        /// Accepting changes on the whole dataset then removes them, and it also commits any other
        /// pending edit anywhere in that dataset.
        /// </summary>
        internal static void DeleteAllLevelFilterRowsForCategoryRow(UserSettings2DS.CategoryRow categoryRow)
        {
            if (categoryRow == null) { throw new ArgumentNullException(Resources.TXT_E_AddOrderParameterRow_0_Is_NULL); }
            foreach (var oLevelFilterRow in categoryRow.GetLevelFilterRows())
            {
                oLevelFilterRow.Delete();
            }
            ((UserSettings2DS)categoryRow.Table.DataSet).AcceptChanges();
        }

        /// <summary>
        /// The old rows are removed and committed before any new row is added, so an empty list
        /// leaves the category with no level filter at all. The returned list holds only the added
        /// rows, in the order of the names given.
        /// </summary>
        internal static List<UserSettings2DS.LevelFilterRow> UpdateLevelFilterRowsForCategoryRow(UserSettings2DS.CategoryRow categoryRow, List<string> levelNamesAllowed)
        {
            if (categoryRow == null) { throw new ArgumentNullException(Resources.TXT_E_AddOrderParameterRow_0_Is_NULL); }

            UserSettings2DS userSettingsDS = (UserSettings2DS)categoryRow.Table.DataSet;


            ///First delete all levels
            DeleteAllLevelFilterRowsForCategoryRow(categoryRow);


            List<UserSettings2DS.LevelFilterRow> addRows = new List<UserSettings2DS.LevelFilterRow>();

            ///Now insert all new allowed levels
            foreach (string sLevelName in levelNamesAllowed)
            {
                var row = userSettingsDS.LevelFilter.AddLevelFilterRow(sLevelName, categoryRow.ElementID, categoryRow.IsTypesOnly);
                addRows.Add(row);
            }
            userSettingsDS.AcceptChanges();
            return addRows;
        }


    }
}
