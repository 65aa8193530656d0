/*
 * Collects the measurable spec types from the dashboard data's SpecTypeId table into a list keyed
 * by display name, so callers get them in name order, each paired with its ForgeTypeId.
 */
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using DSLib = TELBEZO.Revit.DashboardData.DashboardDS;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;
using System.Collections.Generic;
using System.Data.OleDb;
using TELBEZO.RET.SuiteSettingsDAL;
using TELBEZO.Licensing;
using TELBEZO.Revit.SharedParametersFileTools;
using System.Windows.Forms;
using TELBEZO.Client.Shared;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Analytics.Client;
using TELBEZO.Authentication.AddIns;

namespace TELBEZO.RET.SpreadsheetLink
{
    internal class SpecTypeIdFunctions
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static SortedList<string, ForgeTypeId> GetMeasurableSpecTypeIds()
        {
            SortedList<string, ForgeTypeId> specTypeIds = new SortedList<string, ForgeTypeId>();

            foreach (var row in Common.DashboardDS.SpecTypeId)
            {
                if (row.IsMeasurable)
                {
                    // Rows that are not measurable are skipped, and SortedList.Add throws
                    // ArgumentException if two measurable rows share a display name.
                    specTypeIds.Add(row.DisplayName, row.GetSpecTypeId());
                }
            }

            return specTypeIds;
        }
    }
}
