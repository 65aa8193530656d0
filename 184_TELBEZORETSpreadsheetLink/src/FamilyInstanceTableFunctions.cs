/*
 * Selects the family instance rows to export for one category. When the category has a filter row,
 * its enabled phase, design option and level settings are gathered into plain values. These are
 * handed, together with the snapshot row and the Revit document, to the instance table's own
 * filtering. Without a filter row, every instance row is taken. In both cases, the category's
 * parameter filters are then applied to the result.
 */
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardData.DashboardDSTableAdapters;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class FamilyInstanceTableFunctions
    {
        /// <summary>
        /// Gets a List of ProjectFamilyInstance Rows filtered by the given UserSettings2Filter Rows
        /// </summary>
        /// <param name="dashboardDs"></param>
        /// <param name="categoryRow"></param>
        /// <param name="doc"></param>
        internal static List<TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyInstanceRow> getFilteredList(TELBEZO.Revit.DashboardData.DashboardDS dashboardDs,
            UserSettings2DS.CategoryRow categoryRow,
            Document doc)
        {
            if (null == dashboardDs) { throw new ArgumentNullException("dashboardDs"); }
            if (null == categoryRow) { throw new ArgumentNullException("categoryRow"); }
            if (null == doc) { throw new ArgumentNullException("doc"); }

            List<TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyInstanceRow> returnValue = new List<TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyInstanceRow>();

            UserSettings2DS.FilterRow filterRow = FilterTableFunctions.getFilterRow(categoryRow);

            if (null != filterRow)
            {
                string sPhaseCreatedFilterName = string.Empty;
                string sPhaseDemolishedFilterName = string.Empty;
                string sPhaseExistedFilterName = string.Empty;
                List<string> levelFilterStringList = new List<string>();

                // This flag is read without a null check. The next flag comes from a nullable
                // column and falls back to false when that column is null.
                bool unchangedOption = filterRow.IsDesignOptionPrimaryFilterEnabled;

                bool linkedfile = false;
                if (!filterRow.IsIsDesignOptionPrimaryFilterAndMainModelEnabledNull())
                {
                    linkedfile = filterRow.IsDesignOptionPrimaryFilterAndMainModelEnabled;
                }
                // A phase name is passed only when its filter is enabled and a name is stored.
                // Otherwise the empty string is passed for that phase.
                if (filterRow.IsPhaseCreatedFilterEnabled && !filterRow.IsPhaseCreatedNameNull())
                {
                    sPhaseCreatedFilterName = filterRow.PhaseCreatedName;
                }
                if (filterRow.IsPhaseDemolishedFilterEnabled && !filterRow.IsPhaseDemolishedNameNull())
                {
                    sPhaseDemolishedFilterName = filterRow.PhaseDemolishedName;
                }
                if (filterRow.IsPhaseExistedFilterEnabled && !filterRow.IsPhaseExistedNameNull())
                {
                    sPhaseExistedFilterName = filterRow.PhaseExistedName; 
                }

                // Level names are collected only when the level filter is enabled. In every other
                // case an empty list is passed, including when the filter is enabled but the
                // category has no level rows.
                if (filterRow.IsLevelFilterEnabled)
                {
                    if (categoryRow.GetLevelFilterRows().Any())
                    {
                        foreach (UserSettings2DS.LevelFilterRow levelFilterRow in categoryRow.GetLevelFilterRows())
                        {
                            levelFilterStringList.Add(levelFilterRow.LevelName);
                        }
                    }
                }

                // The snapshot row is taken from the same dataset and passed to the row filter
                // together with the gathered filter values.
                TELBEZO.Revit.DashboardData.DashboardDS.ProjectFileSnapshotRow snapshotRow = SnapshotTableFunctions.getSnapshotRow(dashboardDs);

                returnValue = dashboardDs.ProjectFamilyInstance.GetFilteredRows(
                    doc,
                    snapshotRow,
                    sPhaseCreatedFilterName,
                    sPhaseDemolishedFilterName,
                    sPhaseExistedFilterName,
                    unchangedOption,
                    linkedfile,
                    levelFilterStringList, null);
            }
            else
            {
                returnValue = dashboardDs.ProjectFamilyInstance.ToList();
            }

            // Parameter filters run after the phase and level filtering, so they can only narrow
            // that list further.
            if (categoryRow.GetParameterFilterRows().Any())
            {
                // Conditions are combined with AND by default, and this default is kept when no
                // filter row exists. A LogicalFilterAny value of true switches the combination to
                // match any condition.
                bool logicalAND = true;
                if (null != filterRow)
                    logicalAND = !filterRow.LogicalFilterAny;
                returnValue = ParameterFunctions.getFilteredList(returnValue,
                    categoryRow, dashboardDs, logicalAND);
            }

            return returnValue;
        }
    }
}
