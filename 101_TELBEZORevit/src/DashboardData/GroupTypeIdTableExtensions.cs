/*
 * Converts between Revit ForgeTypeId group identifiers and rows of the GroupTypeId table, keyed by
 * the type ID string with its version number stripped. The lookup by ForgeTypeId strips the
 * version and finds by that key, returning null for a null input. The reverse direction scans
 * every built-in group.
 */
using System;
using Autodesk.Revit.DB;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TELBEZO.Revit.DashboardDAL;

namespace TELBEZO.Revit.DashboardData
{
    public static class GroupTypeIdTableExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DashboardDS.GroupTypeIdRow FindByGroupTypeId(this DashboardDS.GroupTypeIdDataTable GroupTypeIdDataTable, ForgeTypeId GroupTypeIdToFind)
        {
            if (GroupTypeIdToFind == null) { return null; }
            string typeIdString = ForgeUtils.GetForgeTypeIDWithoutVersionNumber(GroupTypeIdToFind.TypeId);
            return GroupTypeIdDataTable.FindByTypeId(typeIdString);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ForgeTypeId GetGroupTypeId(this DashboardDS.GroupTypeIdRow GroupTypeIdRow)
        {
            foreach (ForgeTypeId forgeTypeId in ParameterUtils.GetAllBuiltInGroups())
            {
                // Ordinal, case-sensitive comparison of the stripped built-in ID with the row's
                // TypeId; the first match is returned, and null if no built-in group matches.
                if (ForgeUtils.GetForgeTypeIDWithoutVersionNumber(forgeTypeId.TypeId).Equals(GroupTypeIdRow.TypeId))
                {
                    return forgeTypeId;
                }
            }
            return null;
        }
    }
}
