namespace TELBEZO.Util.LoggingTools
{
    /// <summary>
    /// Where <see cref="LoggingFunctions"/> writes its entries. Callers name the file target both ways.
    /// </summary>
    public enum LoggingType
    {
        File,
        ToFile = File
    }
}
