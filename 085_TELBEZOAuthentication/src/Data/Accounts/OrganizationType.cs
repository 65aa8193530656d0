namespace TELBEZO.Accounts.Shared.Models
{
    /// <summary>
    /// Kind of organization a user signs in for. The sign-in token carries it as a number
    /// (read back with Json.NET), so no member is named here.
    /// </summary>
    public enum OrganizationType
    {
    }
}
