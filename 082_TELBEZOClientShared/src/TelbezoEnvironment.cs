namespace TELBEZO.Client.Shared
{
    /// <summary>
    /// Which deployment of the company's web services a client talks to. Written from its callers
    /// (071, 152, 059, 091, 070).
    /// </summary>
    public enum TelbezoEnvironment
    {
        Development,
        Integration,
        Staging,
        Sandbox,
        Production,
        Beta,
        International,
        China,
        GovQAvRtlDev,
        GovProd,
        GovQA1,
        Local,
        Dev,
        Live,
        TELBEZOCorporate,
        TELBEZOOnline,
        RevionAdsk,
        DevLead,
        // The name CorridorMapper (112) gives the production services.
        DevProd = Production,
        // The name ScheduleXL (180) gives the production services its Revit licence asks.
        Revit = Production,
        // The name ModelCompare (164) gives them.
        GLOBAL_PRODUCTION = Production,
        // The name ViewCreator (186) gives the production licensing services.
        MBD_Release_LicenseModel_V2 = Production,
        // The name SpreadsheetLink (184) gives the integration services.
        Integrations2020 = Integration
    }
}
