namespace TELBEZO.CIM.PipePlanner
{
    /// <summary>
    /// The add-in's names and the commands' message texts (written from their callers).
    /// </summary>
    internal static class Strings
    {
        internal const string ApplicationDisplayName = "Pipe Planner";
        internal const string ApplicationRegistryName = "PipePlanner";
        internal const string ApplicationId = "{5C7A1E52-3B9D-4F0A-9E61-2D84B7C0F3A9}";

        /// <summary>The key of the add-in's storage bag in the drawing.</summary>
        internal const string GuidKeyName = "PipePlanner";

        internal const string EnvironmentValidationError = "validating the environment";
        internal const string EditPipeNetworkMessageBoxTitle = "Error - Application: ";

        internal static class MessageStrings
        {
            internal const string NoNetwork = "The drawing holds no pipe network.";
        }
    }
}
