namespace TELBEZO.RET.PlotterAndExporterDataDALFile
{
    // Written: the log message the file reader names.
    internal static class LogStrings
    {
        internal static class Functions
        {
            internal static class BatchExportDataDALFileFunctionsEngine
            {
                internal static string ReadConstraintsFailCurrentVersionMessage(int originalSchemaVersion)
                {
                    return "The file (schema version " + originalSchemaVersion + ") breaks the constraints of the current schema:" + System.Environment.NewLine;
                }
            }
        }
    }
}
