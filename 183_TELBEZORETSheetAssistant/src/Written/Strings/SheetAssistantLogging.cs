namespace TELBEZO.RET.SheetAssistant.Strings
{
    /// <summary>
    /// Texts the windows log an error under (written from their callers: each names the handler that failed).
    /// </summary>
    internal static class SheetAssistantLogging
    {
        internal const string LogErrorCatchMessage1 = "Error while closing Sheet Assistant";
        internal const string LogErrorCatchMessage2 = "Error while closing the close dialog";
        internal const string LogErrorCatchMessage16 = "Error while selecting the layout";
        internal const string LogErrorCatchMessage17 = "Error while closing the layout selector";
    }
}
