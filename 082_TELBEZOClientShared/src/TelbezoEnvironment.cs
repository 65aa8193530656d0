namespace TELBEZO.Client.Shared
{
    /// <summary>
    /// Which deployment of the company's web services a client talks to. Written from its callers
    /// (071, 152; 059 and 091 name the same set).
    /// </summary>
    public enum TelbezoEnvironment
    {
        Development,
        Integration,
        Staging,
        Sandbox,
        Production
    }
}
