// The DashboardDS group/spec type id look-ups ParameterFunctions and RevitEnumFunctions call. Their copies in 101
// (TELBEZO.Revit.DashboardDAL's DashboardData/*Extensions) are left out of that build, so the two used here are written.
using System.Linq;
using System.Reflection;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.Revit.FamilyUtils
{
    internal static class GroupTypeIdTableExtensions
    {
        /// <summary>The built-in group whose id (without version) is the row's id; null when none is.</summary>
        internal static ForgeTypeId GetGroupTypeId(this DashboardDS.GroupTypeIdRow groupTypeIdRow)
        {
            if (groupTypeIdRow == null || groupTypeIdRow.IsTypeIdNull()) return null;
            return typeof(GroupTypeId).GetProperties(BindingFlags.Public | BindingFlags.Static)
                .Where(p => p.PropertyType == typeof(ForgeTypeId))
                .Select(p => (ForgeTypeId)p.GetValue(null))
                .FirstOrDefault(id => ForgeUtils.GetForgeTypeIDWithoutVersionNumber(id.TypeId) == groupTypeIdRow.TypeId);
        }
    }

    internal static class SpecTypeIdTableExtensions
    {
        internal static DashboardDS.SpecTypeIdRow FindBySpecTypeId(this DashboardDS.SpecTypeIdDataTable specTypeIdDataTable, ForgeTypeId specTypeIdToFind)
        {
            if (specTypeIdToFind == null) return null;
            return specTypeIdDataTable.FindByTypeId(ForgeUtils.GetForgeTypeIDWithoutVersionNumber(specTypeIdToFind.TypeId));
        }
    }
}
