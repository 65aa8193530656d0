namespace TELBEZO.CIM.DataWizard
{
    /// <summary>
    /// Names the add-in gives its files and blocks (written from their callers): the temporary name of a block while
    /// it is copied for a legend, and the end of the settings file's name in the cache folder.
    /// </summary>
    internal static class Constants
    {
        internal const string userDefinedBlock = "DataWizard_UserDefinedBlock";
        internal const string PropertyExtractorSettingsFileName = ".DataWizard.AppSettings.xml";
    }
}
