/*
 * Deletes or adds or updates ParameterFilter rows, each identified by a filter order slot from 1
 * to 4 together with the category's element ID and types-only flag. Deletion marks the row deleted
 * and accepts changes on the ParameterFilter table at once. The add-or-update path writes every
 * column, turns a blank string value into null and sets or clears the system-unit value, but
 * leaves its changes pending.
 */
using System;
using TELBEZO.Revit.DashboardData;
using TELBEZO.RET.SpreadsheetLink.Properties;

namespace TELBEZO.RET.SpreadsheetLink
{
    internal partial class ParameterFilterTableFunctions
    {

        /// <summary>
        /// Nothing happens when the slot holds no row. The parameter row is only checked for null
        /// and is not used in the lookup. Passing true for bSkipFilterOrderCheck lets a null
        /// parameter row through.
        /// </summary>
        internal static void DeleteParameterFilterRowIfExists(int filterOrder, UserSettings2DS.CategoryRow categoryRow, DashboardDS.ProjectFamilyParameterDefinitionRow parameterRow, bool bSkipFilterOrderCheck = false)
        {
            const int MAXIMUM_FILTER_COUNT = 4;

            // Slots run from 1 to MAXIMUM_FILTER_COUNT, so an order of 0 or 5 throws before any
            // lookup.
            if (filterOrder <= 0 || filterOrder > MAXIMUM_FILTER_COUNT)
            {
                throw new IndexOutOfRangeException(Resources.TXT_E_Filter_Order_Is_Out_Of_Range);
            }
            if (categoryRow == null)
            {
                throw new ArgumentNullException(Resources.TXT_E_AddOrderParameterRow_0_Is_NULL);
            }
            if (parameterRow == null && !bSkipFilterOrderCheck)
            {
                throw new ArgumentNullException(Resources.TXT_E__ProjectFamilyRow_Is_NULL);
            }

            UserSettings2DS userSettingsDS = (UserSettings2DS)categoryRow.Table.DataSet;
            UserSettings2DS.ParameterFilterRow parameterFilterRow = userSettingsDS.ParameterFilter.FindByFilterOrderIsTypesOnlyCategoryCategoryElementID(filterOrder, categoryRow.IsTypesOnly, categoryRow.ElementID);
            if (parameterFilterRow != null)
            {
                parameterFilterRow.Delete();
                // Accepting changes on this table alone removes the deleted row at once, while
                // pending edits in other tables stay pending.
                userSettingsDS.ParameterFilter.AcceptChanges();
            }
        }

        /// <summary>
        /// Validates the category row, a non-blank parameter name, a valid operator and the slot
        /// range, then finds or creates the row for that slot. The operator is stored as its
        /// integer value.
        /// </summary>
        internal static UserSettings2DS.ParameterFilterRow UpdateParameterFilterRow(UserSettings2DS.CategoryRow oCategoryRow, string strParameterName,
                                                                                    bool bIsInstanceParameter, int iParameterTypeId, ComparisonOperator eComparisonOperator,
                                                                                    string strValueAsString, decimal? decValueInSystemUnits, bool bIsFilterEnabled, int iFilterOrder)
        {
            if (oCategoryRow == null)
            {
                throw new ArgumentNullException(Resources.TXT_E_AddOrderParameterRow_0_Is_NULL);
            }
            if (string.IsNullOrWhiteSpace(strParameterName))
            {
                throw new ArgumentNullException(strParameterName);
            }

            if (eComparisonOperator == ComparisonOperator.Invalid)
            {
                throw new ArgumentNullException(Resources.TXT_E_ComparisonOperator_Invalid);
            }
            const int MAXIMUM_FILTER_COUNT = 4;

            if (iFilterOrder <= 0 || iFilterOrder > MAXIMUM_FILTER_COUNT)
            {
                throw new IndexOutOfRangeException(Resources.TXT_E_Filter_Order_Is_Out_Of_Range);
            }

            UserSettings2DS userSettingsDS = (UserSettings2DS)oCategoryRow.Table.DataSet;

            UserSettings2DS.ParameterFilterRow parameterFilterRow = userSettingsDS.ParameterFilter.FindByFilterOrderIsTypesOnlyCategoryCategoryElementID(iFilterOrder, oCategoryRow.IsTypesOnly, oCategoryRow.ElementID);

            if (parameterFilterRow == null)
            {
                // The system-unit value passed here is always replaced below, either by the given
                // value or by null.
                parameterFilterRow = userSettingsDS.ParameterFilter.AddParameterFilterRow(iFilterOrder, oCategoryRow.ElementID, oCategoryRow.IsTypesOnly, strParameterName,
                                                                                            bIsInstanceParameter, iParameterTypeId, (int)eComparisonOperator,
                                                                                            strValueAsString, decimal.MinValue, bIsFilterEnabled);
            }
            else
            {
                // Order and category columns are set to the values the row was found by, so they
                // stay the same.
                parameterFilterRow.FilterOrder = iFilterOrder;
                parameterFilterRow.ParameterName = strParameterName;
                parameterFilterRow.IsInstanceParameter = bIsInstanceParameter;
                parameterFilterRow.CategoryElementID = oCategoryRow.ElementID;
                parameterFilterRow.IsTypesOnlyCategory = oCategoryRow.IsTypesOnly;
                parameterFilterRow.ParameterTypeID = iParameterTypeId;
                parameterFilterRow.ComparisonOperatorID = (int)eComparisonOperator;
                parameterFilterRow.ValueAsString = strValueAsString;
                parameterFilterRow.IsFilterEnabled = bIsFilterEnabled;
            }

           
            // Applied after the add or update, so a blank or whitespace value ends as a null
            // column rather than the text given.
            if (string.IsNullOrWhiteSpace(strValueAsString)) { parameterFilterRow.SetValueAsStringNull(); }


            // For example, 2.5 is stored as 2.5, while null clears the column, for new and
            // existing rows alike.
            if (decValueInSystemUnits != null && decValueInSystemUnits.HasValue)
            {
                parameterFilterRow.ValueInSystemUnits = decValueInSystemUnits.Value;
            }
            else
            {
                parameterFilterRow.SetValueInSystemUnitsNull();
            }

            return parameterFilterRow;
        }
    }
}
