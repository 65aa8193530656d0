namespace TELBEZO.Accounts.Shared
{
    public static class AccountsConstants
    {
        public const string MEDIA_TYPE_JSON = "application/json";
    }
}
