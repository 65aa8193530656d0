namespace TELBEZO.CIM.PipeDesigner
{
    /// <summary>
    /// The password the sheet is protected with, and the name of the user settings file.
    /// </summary>
    internal static class Constants
    {
        internal static readonly string SPREADSHEET_PASSWORD = StringResources.MenuStrings.GetString(3084);
        internal const string CONFIGFILE = "PipeDesigner.config";
    }
}
