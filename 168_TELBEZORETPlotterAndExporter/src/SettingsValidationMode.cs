namespace TELBEZO.RET.PlotterAndExporter
{
    /// <summary>
    /// Values are set explicitly and skip 3, so renumbering changes any stored or compared numbers.
    /// </summary>
    internal enum SettingsValidationMode
    {
        PlotAndExportConfigValidation = 0, // Default or NOT including logic to following validation types.
        SavingExportFormatSettingsFromEditor = 1, // This refers to saving specific file format from editor.
        ExportProcessing = 2, // indicate doing standard export currently, so need to check validation in their own way of export.
        // Not include logic above, but must-have or need-have validation logic while processing the export procedures.
        RunNowPrevalidation = 4 // indicate doing run now export currently, so need to do pre-validation for those currently doing the timer-based export.
    }

    /// <summary>
    /// Indicate the mode of the export.
    /// For multiple threads to check if the exporting is running now or for scheduled job.
    /// </summary>
    internal enum ExportingMode
    {
        /// <summary>
        /// default(ExportingMode) is RunNow, not Unknown, because RunNow holds zero; an unassigned
        /// field therefore reads as a run-now export.
        /// </summary>
        Unknown = -1,
        RunNow = 0,
        Scheduled = 1
    }
}
