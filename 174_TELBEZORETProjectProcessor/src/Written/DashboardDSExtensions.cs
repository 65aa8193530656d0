// The spec and group type ids of DashboardDS's constants rows that SharedParameter calls. Their copies in 101
// (TELBEZO.Revit.DashboardDAL's DashboardData/*Extensions) are left out of that build, so the two used here are written.
using System.Linq;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.RET.ProjectProcessor
{
    internal static class DashboardDSExtensions
    {
        /// <summary>The spec whose id (without version) is the row's id; null when none is.</summary>
        internal static ForgeTypeId GetSpecTypeId(this DashboardDS.SpecTypeIdRow specTypeIdRow) =>
            SpecUtils.GetAllSpecs().FirstOrDefault(id => ForgeUtils.GetForgeTypeIDWithoutVersionNumber(id.TypeId) == specTypeIdRow.TypeId);

        /// <summary>The built-in parameter group whose id (without version) is the row's id; null when none is.</summary>
        internal static ForgeTypeId GetGroupTypeId(this DashboardDS.GroupTypeIdRow groupTypeIdRow) =>
            ParameterUtils.GetAllBuiltInGroups().FirstOrDefault(id => ForgeUtils.GetForgeTypeIDWithoutVersionNumber(id.TypeId) == groupTypeIdRow.TypeId);
    }
}
