/*
 * Converts between Revit ForgeTypeId parameter identifiers and rows of the ParameterTypeId table,
 * keyed by the type ID string with its version number stripped. The lookup by ForgeTypeId strips
 * the version and finds by that key, returning null for a null input. The reverse direction scans
 * every built-in parameter.
 */
using System;
using Autodesk.Revit.DB;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TELBEZO.Revit.DashboardDAL;

namespace TELBEZO.Revit.DashboardData
{
    public static class ParameterTypeIdTableExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DashboardDS.ParameterTypeIdRow FindByParameterTypeId(this DashboardDS.ParameterTypeIdDataTable ParameterTypeIdDataTable, ForgeTypeId ParameterTypeIdToFind)
        {
            if (ParameterTypeIdToFind == null) { return null; }
            string typeIdString = ForgeUtils.GetForgeTypeIDWithoutVersionNumber(ParameterTypeIdToFind.TypeId);
            return ParameterTypeIdDataTable.FindByTypeId(typeIdString);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ForgeTypeId GetParameterTypeId(this DashboardDS.ParameterTypeIdRow ParameterTypeIdRow)
        {
            foreach (ForgeTypeId forgeTypeId in ParameterUtils.GetAllBuiltInParameters())
            {
                // Ordinal, case-sensitive comparison of the stripped built-in ID with the row's
                // TypeId; the first match wins, and null is returned when no built-in parameter
                // matches.
                if (ForgeUtils.GetForgeTypeIDWithoutVersionNumber(forgeTypeId.TypeId).Equals(ParameterTypeIdRow.TypeId))
                {
                    return forgeTypeId;
                }
            }
            return null;
        }
    }
}
