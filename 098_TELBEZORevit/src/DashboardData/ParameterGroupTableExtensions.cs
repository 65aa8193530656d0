using Autodesk.Revit.DB;
using System.Runtime.CompilerServices;

namespace TELBEZO.Revit.DashboardData
{
    /// <summary>
    /// This class contains extensions for the ParameterGroup DataTable in the 
    /// DashboardData assembly.
    /// </summary>
    public static class ParameterGroupTableExtensions
    {
        /// <summary>
        /// This function looks for a ParameterGroup with the given 
        /// ParameterGroup value.  If it finds a corresponding 
        /// ParameterGroup row in the ParameterGroup DataTable, then 
        /// it returns this row.  If not, then it returns null.
        /// </summary>
        /// <param name="parameterGroupDataTable">
        /// The ParameterGroup DataTable to search.
        /// </param>
        /// <param name="builtInParameterGroup">
        /// The ParameterGroup to search for.
        /// </param>
        /// <returns>
        /// A ParameterGroup row corresponding to the given ParameterGroup,
        /// or null if none exist in the ParameterGroup DataTable.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DashboardDS.ParameterGroupRow FindByParameterGroup
            (
            this DashboardDS.ParameterGroupDataTable parameterGroupDataTable,
            BuiltInParameterGroup builtInParameterGroup
            )
        {
            TELBEZO.Revit.DashboardDAL.Authorization.ValidateAuthorization();
            // The table is keyed by the integer value of BuiltInParameterGroup, so a row is found
            // only if its ID was stored from that enum.
            return parameterGroupDataTable.FindByID((int)builtInParameterGroup, false);
        }

        /// <summary>
        /// This function converts the ParameterGroupRow into a BuiltInParameterGroup.
        /// </summary>
        /// <param name="parameterGroupRow">
        /// The row to convert.
        /// </param>
        /// <returns>
        /// The converted BuiltInParameterGroup.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static BuiltInParameterGroup GetBuiltInParameterGroup(this DashboardDS.ParameterGroupRow parameterGroupRow)
        {
            TELBEZO.Revit.DashboardDAL.Authorization.ValidateAuthorization();
            // This is a plain cast; an ID with no matching member yields an unnamed
            // BuiltInParameterGroup value and does not throw.
            return (BuiltInParameterGroup)parameterGroupRow.ID;
        }
    }
}
