namespace TELBEZO.Revit.DashboardDAL
{
    /// <summary>
    /// Written from its callers: the helper the file and group table functions reach as
    /// CommonEA (the same DocumentTools as Common's accessors) and the prefix of Revit Server model paths.
    /// </summary>
    internal static class CommonEA
    {
        internal enum ConstructorKey { ExitWithoutConstructing }

        /// <summary>Revit Server central models are shown as "RSN://server/path".</summary>
        internal const string REVIT_SERVER_WORKSHARED_PATH_NAME = "RSN://";

        internal static DocumentTools Get(ConstructorKey key)
        {
            return Common.Get(Common.ConstructorKey.ExitWithoutConstructing);
        }
    }
}
