namespace TELBEZO.Revit.DashboardDAL
{
    /// <summary>
    /// Written from its callers: the parameter, phase and level function classes make one
    /// as they are made, beside their authorization check, and call none of its members.
    /// </summary>
    internal class VersionParser
    {
    }
}
