namespace TELBEZO.RET.PlotterAndExporterData
{
    // Written: the names the pieces call and no folder holds.
    internal static class AppSetting
    {
        // Named in the messages of PlotAndExportConfigRow only.
        internal const string GlobalSharedXMLFileName_CrovisDB = "GlobalSharedXMLFileName_CrovisDB";
    }

    public static class ExportFormatUtils
    {
        public static string GetDisplayName(ExportFormat exportFormat)
        {
            return exportFormat.ToString().Replace('_', ' ');
        }
    }
}

namespace TELBEZO.RET.Utility
{
    internal static class DataSetDB
    {
        internal const string INVALID_SELECTED_ROW_COUNT = "No row was selected.";
        internal const string SELECTED_MORE_THAN_ONE_ROW = "More than one row was selected.";
    }
}
