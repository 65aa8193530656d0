namespace TELBEZO.Util.LoggingTools
{
    public enum LogType
    {
        Info,
        Warning,
        Error
    }
}
