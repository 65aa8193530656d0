namespace TELBEZO.Revit.DashboardDAL
{
    /// <summary>
    /// Written from its callers: the DAL's texts, named after their values (Yes, No, the
    /// argument-null messages and the "family.type" name of an instance).
    /// </summary>
    internal static class Strings
    {
        internal const string Yes = "Yes";
        internal const string No = "No";
        internal const string filtersEquals0 = "filters";
        internal const string zz0Period1ParameterValue = "{0}.{1}";

        internal static string ParameterEquals0(string parameterName)
        {
            return parameterName;
        }
    }
}
