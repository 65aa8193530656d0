namespace TELBEZO.Accounts.Shared
{
    /// <summary>
    /// Names of the claims the accounts service puts in a user's access token.
    /// </summary>
    public static class AccountsClaims
    {
        public const string Name = "name";
        public const string UserId = "user_id";
        public const string Email = "email";
        public const string OrgId = "org_id";
        public const string OrgName = "org_name";
        public const string OrgType = "org_type";
        public const string Roles = "roles";
        public const string GroupIds = "group_ids";
    }
}
