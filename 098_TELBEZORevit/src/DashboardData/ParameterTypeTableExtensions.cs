using System;

using Autodesk.Revit.DB;
using System.Runtime.CompilerServices;

namespace TELBEZO.Revit.DashboardData
{
    /// <summary>
    /// This class contains extensions for the ParameterType DataTable in the 
    /// DashboardData assembly.
    /// </summary>
    public static class ParameterTypeTableExtensions
    {
        /// <summary>
        /// This function looks for a ParameterType with the given 
        /// ParameterType value.  If it finds a corresponding 
        /// ParameterType row in the ParameterType DataTable, then 
        /// it returns this row.  If not, then it returns null.
        /// </summary>
        /// <param name="parameterTypeDataTable">
        /// The ParameterType DataTable to search.
        /// </param>
        /// <param name="parameterType">
        /// The ParameterType to search for.
        /// </param>
        /// <returns>
        /// A ParameterType row corresponding to the given ParameterType,
        /// or null if none exist in the ParameterType DataTable.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DashboardDS.ParameterTypeRow FindByParameterType
            (
            this DashboardDS.ParameterTypeDataTable parameterTypeDataTable,
            Autodesk.Revit.DB.ParameterType parameterType
            )
        {
            TELBEZO.Revit.DashboardDAL.Authorization.EnsureAuthorized();
            // The table is keyed by the integer value of the ParameterType enum.
            return parameterTypeDataTable.FindByID((int)parameterType, false);
        }

        /// <summary>
        /// This function looks for a ParameterType with the given 
        /// ParameterType value.  If it finds a corresponding 
        /// ParameterType row in the ParameterType DataTable, then 
        /// it returns this row.  If not, then it returns null.
        /// </summary>
        /// <param name="parameterTypeDataTable">
        /// The ParameterType DataTable to search.
        /// </param>
        /// <param name="parameterTypeEnumValue">
        /// The Enum value, as an integer, of the ParameterType to search for.
        /// </param>
        /// <returns>
        /// A ParameterType row corresponding to the given ParameterType,
        /// or null if none exist in the ParameterType DataTable.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DashboardDS.ParameterTypeRow FindByParameterType(
            this DashboardDS.ParameterTypeDataTable parameterTypeDataTable,
            int parameterTypeEnumValue)
        {
            TELBEZO.Revit.DashboardDAL.Authorization.EnsureAuthorized();
            // This overload lets callers look up a row by the raw integer without referencing the
            // ParameterType enum; the result matches the enum-typed overload for the same value.
            return parameterTypeDataTable.FindByID((int)parameterTypeEnumValue, false);
        }

        /// <summary>
        /// This function converts the ParameterType row into a ParameterType value of
        /// the ParameterType enum.
        /// </summary>
        /// <param name="parameterTypeRow">
        /// The row to convert.
        /// </param>
        /// <returns>
        /// The converted ParameterType Row.
        /// </returns>
        [Obsolete("This method is obsolete, and will be removed when Autodesk removes the ParameterType enum.  Use the GetParameterTypeEnumValue instead, which returns the int value of the old enum.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Autodesk.Revit.DB.ParameterType GetParameterType
            (
            this DashboardDS.ParameterTypeRow parameterTypeRow
            )
        {
            TELBEZO.Revit.DashboardDAL.Authorization.EnsureAuthorized();
            // This is a plain cast of the stored ID into the ParameterType enum.
            return (Autodesk.Revit.DB.ParameterType)parameterTypeRow.ID;
        }


        /// <summary>
        /// This function converts the ParameterType row into the integer value
        /// of the corresponding ParameterType enum member.
        /// </summary>
        /// <param name="parameterTypeRow">
        /// The row to convert.
        /// </param>
        /// <returns>
        /// The integer value of the ParameterType enum for the given row.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetParameterTypeEnumValue
            (
            this DashboardDS.ParameterTypeRow parameterTypeRow
            )
        {
            TELBEZO.Revit.DashboardDAL.Authorization.EnsureAuthorized();
            // This returns the stored ID unchanged; it is the same integer the enum-based overload
            // of FindByParameterType would use as its key.
            return (int)parameterTypeRow.ID;
        }
    }
}
