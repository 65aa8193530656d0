namespace TELBEZO.CIM.EarthworkProcessor
{
    /// <summary>
    /// The AutoCAD system variables the add-in reads (written from its callers).
    /// </summary>
    internal static class SystemVariables
    {
        internal const string LSysVarActiveLayer = "CLAYER";
    }
}
