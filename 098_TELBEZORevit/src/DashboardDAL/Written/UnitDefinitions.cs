namespace TELBEZO.Revit.DashboardDAL
{
    /// <summary>Written from its callers: the unit symbols the instance table functions format angles with.</summary>
    internal static class UnitDefinitions
    {
        internal const string Degrees = "\u00B0";
        internal const string AngleDegrees = Degrees;
    }
}
