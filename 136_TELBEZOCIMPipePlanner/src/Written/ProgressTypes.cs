namespace TELBEZO.CIM.PipePlanner
{
    /// <summary>
    /// The edit window's progress messages.
    /// </summary>
    internal static class ProgressTypes
    {
        internal const string SearchingProperties = "Searching properties";
    }
}
