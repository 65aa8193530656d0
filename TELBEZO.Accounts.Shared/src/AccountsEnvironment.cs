namespace TELBEZO.Accounts.Shared
{
    /// <summary>
    /// Which accounts service the client talks to.
    /// </summary>
    public enum AccountsEnvironment
    {
        PRODUCTION,
        STAGING,
        DEVELOPMENT,
        LOCAL
    }
}
