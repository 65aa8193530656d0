namespace TELBEZO.PAL.DAL.Resources
{
    // The stored procedure names that the repositories read from their resources.
    internal static class CommonResources
    {
        internal static string spAddLogEvent { get { return "spAddLogEvent"; } }
        internal static string spGetLogEventsByDateRange1 { get { return "spGetLogEventsByDateRange"; } }
        internal static string spGetLogEventsByDateRangeAndEventName1 { get { return "spGetLogEventsByDateRangeAndEventName"; } }
    }

    internal static class UploaderResources
    {
        internal static string SqlLoggingActiveErrCodeResult { get { return "SQL logging active, error code result: "; } }
    }

    internal static class RevitCAPEResources
    {
        internal static string ELOGUPLOAD { get { return "The log event could not be uploaded."; } }
    }
}
