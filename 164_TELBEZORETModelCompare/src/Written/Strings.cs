namespace TELBEZO.RET.ModelCompare
{
    // The texts MainForm's pieces read by name from resource classes no folder holds (written from their callers): each
    // says what its name says.
    internal static class Strings
    {
        internal static string ErrorChangeSelectedElement => "Error changing the selected element";
        internal static string ErrorChangeUIPosition => "Error changing the window layout";
        internal static string ErrorDuringRefresh => "Error during refresh";
        internal static string ErrorDuringReport => "Error during report";
        internal static string ErrorExportTELBEZOButtonHandler => "Error exporting the comparison";
        internal static string ErrorImportTELBEZOButtonHandler => "Error importing the comparison";
        internal static string ErrorManageLicensing => "Error managing licensing";
        internal static string ErrorSnapshotButtonClicked => "Error taking the snapshot";
        internal static string ErrorVersionMismatchOnImport => "Version mismatch on import";
        internal static string ExportingSnapshot => "Exporting the comparison...";
        internal static string ImportingSnapshot => "Importing the comparison...";
        internal static string Ready => "Ready";
        internal static string RevitDataComparisonOutput => "Revit data comparison output";
        internal static string SelectTELBEZOFile => "Select a TELBEZO comparison file";
        internal static string TELBEZOFilesFilter => "TELBEZO comparison files (*.zip)|*.zip|All files (*.*)|*.*";
    }

    internal static class Messages
    {
        internal static string Error_VersionMismatchOnImport => "The comparison file was written by a newer version of Model Compare and cannot be imported.";
    }
}
