namespace TELBEZO.PAL.DAL
{
    internal static class StringConstants
    {
        internal const string USP_INSERT_LOGNEW_WEBPART = "usp_Insert_LogNew_WebPart";
        internal const string USP_SELECT_LOGDOCSESSIONLAST = "spLogDocSessionSel_LastByDateRange";
        internal const string ERROR_ON_ADD_RECORD = "Error on add record.";
    }

    // Source and form names that LogSessionRepository passes to HandleException.
    internal static class SharedConstants_DEV
    {
        internal const string SourceFile = "LogSessionRepository.cs";
        internal const string FormName = "LogSession";
    }

    // Stands in for the hidden-string accessor: gives a stand-in text made from the id alone.
    internal static class local
    {
        internal static string Get(int id)
        {
            return id.ToString();
        }
    }
}
