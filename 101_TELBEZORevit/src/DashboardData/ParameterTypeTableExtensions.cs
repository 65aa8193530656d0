/*
 * Maps between integer parameter type enum values and ParameterType table rows, whose ID column
 * holds that value; both directions call the authorization check before touching the table.
 */
namespace TELBEZO.Revit.DashboardData
{
    public static class ParameterTypeTableExtensions
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DashboardDS.ParameterTypeRow FindByParameterType(this DashboardDS.ParameterTypeDataTable parameterTypeDataTable, int parameterTypeEnumValue)
        {
            DashboardDAL.Authorization.ValidateAuthorization();
            return parameterTypeDataTable.FindByID(parameterTypeEnumValue, false);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int GetParameterTypeEnumValue(this DashboardDS.ParameterTypeRow parameterTypeRow)
        {
            DashboardDAL.Authorization.ValidateAuthorization();
            // The row's ID is the enum value itself, so no lookup is needed.
            return parameterTypeRow.ID;
        }
    }
}
