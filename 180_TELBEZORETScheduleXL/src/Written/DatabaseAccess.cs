namespace TELBEZO
{
    /// <summary>
    /// Names of Revit parameters that the API gives no built-in enum for (RevitTextNote calls it DBStuff).
    /// </summary>
    internal static class DatabaseAccess
    {
        /// <summary>The text note type's background parameter (opaque or transparent), looked up by name.</summary>
        internal const string IPT_REVIT_TEXT_BACKGROUND = "Background";
    }
}
