namespace TELBEZO.Util.LoggingTools
{
    /// <summary>
    /// Severity of an event of <see cref="EventLoggingDS"/>; a lower value is more severe. Callers
    /// name the same level in several ways, so the other names stand for the nine levels.
    /// </summary>
    public enum SeverityLevel
    {
        Critical = 1,
        Error = 2,
        Warning = 3,
        Information = 4,
        Detail = 5,
        Verbose = 6,
        Debug = 7,
        Trace = 8,
        Success = 9,

        Fatal = Critical,
        kFatal = Critical,
        Severe = Critical,
        SevereError = Critical,
        HardError = Critical,
        ERROR = Error,
        Exception = Error,
        Failure = Error,
        ErrorAllowContinue = Error,
        kWarning = Warning,
        Exclaim = Warning,
        Important = Warning,
        WarningWithUserNotification = Warning,
        Medium = Warning,
        Question = Warning,
        Info = Information,
        INFO = Information,
        Informational = Information,
        Informative = Information,
        kInformation = Information,
        Event = Information,
        Activity = Information,
        Production = Information,
        LogAlways = Information,
        UnfilteredUserMessage = Information,
        Low = Information,
        DETAILED = Detail,
        CompleteSuccess = Success
    }
}
