using Autodesk.Revit.DB;
using System.Runtime.CompilerServices;

namespace TELBEZO.Revit.DashboardData
{
    /// <summary>
    /// This class contains extensions for the DisplayUnitType DataTable in the 
    /// DashboardData assembly.
    /// </summary>
    public static class DisplayUnitTypeTableExtensions
    {
        /// <summary>
        /// This function looks for a DisplayUnitType with the given 
        /// DisplayUnitType value.  If it finds a corresponding 
        /// DisplayUnitType row in the DisplayUnitType DataTable, then 
        /// it returns this row.  If not, then it returns null.
        /// </summary>
        /// <param name="DisplayUnitTypeDataTable">
        /// The DisplayUnitType DataTable to search.
        /// </param>
        /// <param name="displayUnitType">
        /// The DisplayUnitType to search for.
        /// </param>
        /// <returns>
        /// A DisplayUnitType row corresponding to the given DisplayUnitType,
        /// or null if none exist in the DisplayUnitType DataTable.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DashboardDS.DisplayUnitTypeRow FindByDisplayUnitType
            (
            this DashboardDS.DisplayUnitTypeDataTable DisplayUnitTypeDataTable,
            Autodesk.Revit.DB.DisplayUnitType displayUnitType
            )
        {
            TELBEZO.Revit.DashboardDAL.Authorization.ValidateAuthorization();
            // The table is keyed by the integer value of DisplayUnitType, and the false argument
            // follows the same lookup convention as the other tables.
            return DisplayUnitTypeDataTable.FindByID((int)displayUnitType, false);
        }

        /// <summary>
        /// This function converts the DisplayUnitType row to a DisplayUnitType.
        /// </summary>
        /// <param name="displayUnitTypeRow">
        /// The row to convert.
        /// </param>
        /// <returns>
        /// The converted DisplayUnitType Row.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DisplayUnitType GetDisplayUnitType(this DashboardDS.DisplayUnitTypeRow displayUnitTypeRow)
        {
            TELBEZO.Revit.DashboardDAL.Authorization.ValidateAuthorization();
            // This is a plain cast of the stored ID; an ID with no matching DisplayUnitType member
            // gives an unnamed enum value instead of an error.
            return (DisplayUnitType)displayUnitTypeRow.ID;
        }
    }
}
