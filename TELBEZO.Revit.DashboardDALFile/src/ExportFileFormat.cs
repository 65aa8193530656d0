namespace TELBEZO.Revit.DashboardDALFile
{
    /// <summary>The file formats a dashboard snapshot is saved in (written from its caller).</summary>
    public enum ExportFileFormat
    {
        XML,
        XLS,
        // The names ModelCompare gives them, and its comma-separated format.
        Xml = XML,
        Csv = 2
    }
}
