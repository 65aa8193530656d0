namespace TELBEZO.Analytics.Client
{
    /// <summary>
    /// How an exception that is published was dealt with (written from its callers, EarthworkProcessor's dialogs).
    /// </summary>
    public enum ExceptionType
    {
        HandledByUser
    }
}
