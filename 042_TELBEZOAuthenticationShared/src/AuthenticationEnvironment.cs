namespace TELBEZO.Authentication.Shared
{
    /// <summary>
    /// Implicit values 0 to 2; inserting or reordering members renumbers them.
    /// </summary>
    public enum AuthenticationEnvironment
    {
        Development,
        Production,
        Staging,
        /// <summary>The production service, as the Style Manager names it.</summary>
        Server = Production,
        /// <summary>The production service, as ScheduleXL (180) names it.</summary>
        Live = Production,
        /// <summary>The production service, as ModelCompare names it.</summary>
        PROD = Production,
        /// <summary>The staging service, as SpreadsheetLink names it.</summary>
        PreProduction = Staging
    }
}
