namespace TELBEZO.PAL.BLL
{
    // Fixed messages the business layer logs in place of an exception's own text.
    internal static class ApplicationMessage
    {
        internal const string ErrorInDatabaseCommunications = "Error in database communications.";
    }
}
