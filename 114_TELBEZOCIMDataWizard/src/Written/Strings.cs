namespace TELBEZO.CIM.DataWizard
{
    /// <summary>
    /// The texts of the export (written from its callers). The "Objects" column holds each row's name and the
    /// "Symbols" column its block, which a spreadsheet can't show: it is the spacer column left out there.
    /// </summary>
    internal static class Strings
    {
        internal const string ObjectsColumn = "Objects";
        internal const string SpacerColumn = "Symbols";
        internal const string ExportData = "Export Data";
        internal const string PreparingTable = "Preparing the table...";
        internal const string PreparingSpreadsheet = "Preparing the spreadsheet...";
        internal const string ExportToSpreadsheet = "Export to Spreadsheet";
        internal const string WritingSpreadsheet = "Writing the spreadsheet...";
        internal const string NothingToExport = "There is nothing to export: no object is selected.";
        internal const string NoSourceChange = "The sources of the table could not be found: the table is left as it was.";
        internal const string ExportToSpreadsheetFailureMessage = "The spreadsheet could not be saved";
        internal const string ExportToSpreadsheetErrorMessage = "Error exporting to the spreadsheet";
    }
}

namespace TELBEZO.Products.Localization
{
    /// <summary>The products' shared texts that DataWizard's commands show (written from its caller).</summary>
    internal static class Strings
    {
        internal const string OperationFailed = "The operation '{0}' failed.";
    }
}
