namespace TELBEZO.CIM.EarthworkProcessor
{
    /// <summary>
    /// Texts of the workbook export (written from its callers).
    /// </summary>
    internal static class Processor
    {
        internal const string LOCAnItemWithTheSameKeyHasAlreadyBeenAdded = "The workbook could not be saved";
        internal const string LOCWhileExportingTo = "exporting the earthwork sets to a workbook";

        internal static class LOCGenerateExcelOrTableExport
        {
            internal const string LOCNotStarted = "Exporting the earthwork sets";
        }
    }
}
