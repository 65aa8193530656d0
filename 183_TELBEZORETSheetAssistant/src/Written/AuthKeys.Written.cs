namespace TELBEZO.RET.SheetAssistant
{
    /// <summary>
    /// Written from its caller: the client id the signed-in user is read with (the real key is not in the tree).
    /// </summary>
    internal static partial class AuthKeys
    {
        internal static string TelbezoAccountsClientIdProd() => "<TELBEZO_ACCOUNTS_CLIENT_ID_PROD>";
    }
}
