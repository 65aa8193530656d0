/*
 * Reads and writes the one Filter row that belongs to a category row of the UserSettings2DS
 * dataset. GetFilterRowForCategoryRow returns the related row through the category's relation, or
 * null when there is none. UpdateFilterRowForCategory looks the row up by category element ID and
 * types-only flag, adds it when absent or overwrites its flags and phase names when present. For a
 * single category it then stores blank phase names as nulls. Neither method calls AcceptChanges,
 * so every edit stays pending in the dataset.
 */
using System;
using System.Linq;
using TELBEZO.RET.SpreadsheetLink.Properties;

namespace TELBEZO.RET.SpreadsheetLink
{
    internal partial class FilterTableFunctions
    {

        /// <summary>
        /// Keeps the one-filter-per-category rule: a null category row throws, and more than one
        /// related row throws instead of picking one. Zero related rows gives null, which callers
        /// must handle.
        /// </summary>
        internal static UserSettings2DS.FilterRow GetFilterRowForCategoryRow(UserSettings2DS.CategoryRow categoryRow)
        {
            if (categoryRow == null)
            {
                throw new ArgumentNullException(Resources.TXT_E_AddOrderParameterRow_0_Is_NULL);
            }
            if (categoryRow.GetFilterRows().Count() > 1)
            { 
                throw new Exception(Resources.TXT_E_Invalid_FilterRow_Count_From_CategoryRow);
            }

            UserSettings2DS.FilterRow oFilterRow = null;
            if (categoryRow.GetFilterRows().Count() == 1)
            {
                oFilterRow = categoryRow.GetFilterRows()[0];
            }
            return oFilterRow;
        }


        /// <summary>
        /// Adds or updates the category's filter settings. Every argument after the category row
        /// maps onto one column, and the stored row is returned in either case.
        /// </summary>
        internal static UserSettings2DS.FilterRow UpdateFilterRowForCategory(UserSettings2DS.CategoryRow categoryRow,
            bool bIsDesignOptionPrimaryFilterEnabled,
            bool bIsActiveViewFilterEnabled,
            bool bLogicalFilterAny,
            bool bIsLevelFilterEnabled,
            bool bIsPhaseCreatedFilterEnabled,
            string strPhaseCreatedName,
            bool bIsPhaseDemolishedFilterEnabled,
            string strPhaseDemolishedName,
            bool bIsPhaseExistedFilterEnabled,
            string strPhaseExistedName,
            bool bIsDesignOptionPrimaryFilterAndMainModelEnabled
            )
        {

            if (categoryRow == null)
            {
                throw new ArgumentNullException(Resources.TXT_E_AddOrderParameterRow_0_Is_NULL);
            }
            // The dataset is reached through the category row's table, so the cast only succeeds
            // when that table sits inside a UserSettings2DS.
            UserSettings2DS userSettingsDS = (UserSettings2DS)categoryRow.Table.DataSet;

            // Looks the row up by category element ID plus types-only flag, the same pair written
            // as the row's category columns when it is added below.
            UserSettings2DS.FilterRow filterRow = userSettingsDS.Filter.FindByCategoryElementIDIsTypesOnlyCategory(categoryRow.ElementID, categoryRow.IsTypesOnly);

            if (filterRow == null)
            {
                filterRow = userSettingsDS.Filter.AddFilterRow(categoryRow.ElementID, categoryRow.IsTypesOnly, bIsDesignOptionPrimaryFilterEnabled,
                                                                bIsActiveViewFilterEnabled, bLogicalFilterAny, bIsLevelFilterEnabled, bIsPhaseCreatedFilterEnabled,                
                                                                strPhaseCreatedName, bIsPhaseDemolishedFilterEnabled, strPhaseDemolishedName, bIsPhaseExistedFilterEnabled,
                                                                strPhaseExistedName, bIsDesignOptionPrimaryFilterAndMainModelEnabled);
            }
            else
            {
                // The category columns already match the lookup, so only the settings columns are
                // rewritten.
                filterRow.IsDesignOptionPrimaryFilterEnabled = bIsDesignOptionPrimaryFilterEnabled;
                filterRow.IsDesignOptionPrimaryFilterAndMainModelEnabled = bIsDesignOptionPrimaryFilterAndMainModelEnabled;
                filterRow.IsActiveViewFilterEnabled = bIsActiveViewFilterEnabled;
                filterRow.LogicalFilterAny = bLogicalFilterAny;
                filterRow.IsLevelFilterEnabled = bIsLevelFilterEnabled;
                filterRow.IsPhaseCreatedFilterEnabled = bIsPhaseCreatedFilterEnabled;
                filterRow.PhaseCreatedName = strPhaseCreatedName;
                filterRow.IsPhaseDemolishedFilterEnabled = bIsPhaseDemolishedFilterEnabled;
                filterRow.PhaseDemolishedName = strPhaseDemolishedName;
                filterRow.IsPhaseExistedFilterEnabled = bIsPhaseExistedFilterEnabled;
                filterRow.PhaseExistedName = strPhaseExistedName;
            }

            // Runs after the add or update, so it overrides the blank text just written. For a
            // single-category ID, a phase name of null, empty or "  " ends up as a null column.
            // For a multi-category ID the given text is kept as is.
            if (!Common.IsMultiCategoryElementId(categoryRow.ElementID))
            {
                if (string.IsNullOrWhiteSpace(strPhaseCreatedName)) { filterRow.SetPhaseCreatedNameNull(); }
                if (string.IsNullOrWhiteSpace(strPhaseDemolishedName)) { filterRow.SetPhaseDemolishedNameNull(); }
                if (string.IsNullOrWhiteSpace(strPhaseExistedName)) { filterRow.SetPhaseExistedNameNull(); }
            }
                                                                 
            return filterRow;
        }
    }
}
