namespace TELBEZO.CIM.PipePlanner
{
    /// <summary>
    /// Progress and error texts of the edit window (written from their callers).
    /// </summary>
    internal static class TELBEZOText
    {
        internal const string PLEASE_WAIT = "Please wait...";
        internal const string SHORT_TIME_REQUIRED = "This takes a short time.";
        internal const string PIPE_REMOVE_OBJECT = "Removing parts";
        internal const string PIPE_REMOVE_CUSTOM_PROPERTY = "Removing the custom property";
        internal const string PIPE_ADD_NEW_OBJECT = "Adding a part";
        internal const string INC_ID_PIPE_ADD = "Adding a part";
    }
}
