/*
 * Returns the family type rows to export for one category: every row of the ProjectFamilyType
 * table, narrowed only by the category's parameter filters. Unlike the instance rows, these rows
 * get no phase, design option or level filtering.
 */
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardData.DashboardDSTableAdapters;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class FamilyTypeTableFunctions
    {
        /// <summary>
        /// Gets a List of ProjectFamilyType Rows filtered by the given UserSettings2Filter Rows
        /// </summary>
        /// <param name="dashboardDs"></param>
        /// <param name="categoryRow"></param>
        /// <param name="doc"></param>
        internal static List<TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyTypeRow> getFilteredList(TELBEZO.Revit.DashboardData.DashboardDS dashboardDs,
            UserSettings2DS.CategoryRow categoryRow, Document doc)
        {
            if (null == dashboardDs) { throw new ArgumentNullException("dashboardDs"); }
            if (null == categoryRow) { throw new ArgumentNullException("categoryRow"); }
            if (null == doc) { throw new ArgumentNullException("doc"); }

            List<TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyTypeRow> returnValue = new List<DashboardDS.ProjectFamilyTypeRow>();

            returnValue = dashboardDs.ProjectFamilyType.ToList();

            // The filter row is read here only to choose how parameter conditions are combined.
            UserSettings2DS.FilterRow filterRow = FilterTableFunctions.getFilterRow(categoryRow);

            if (categoryRow.GetParameterFilterRows().Any())
            {
                // AND is the default and is kept when no filter row exists. A LogicalFilterAny
                // value of true switches the combination to matching any condition.
                bool logicalAND = true;
                if (null != filterRow)
                    logicalAND = !filterRow.LogicalFilterAny;
                // The category's parameter filter rows are applied to the full type list.
                returnValue = ParameterFunctions.getFilteredList(returnValue,
                    categoryRow, dashboardDs, logicalAND);
            }
            else
                returnValue = dashboardDs.ProjectFamilyType.ToList();

            return returnValue;
        }
    }
}
