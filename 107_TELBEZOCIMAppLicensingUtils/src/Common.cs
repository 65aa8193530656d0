/*
 * Supplies fixed identifier strings and a key check. The factory constructor calls the check, and
 * both factory methods stamp the application id onto each record.
 */
using System;

namespace TELBEZO.CIM.AppLicensingUtils
{
    public partial class Common
    {
        internal static string ExpectedAuthorizationKey()
        {
            return "D959E091-185F-49CA-A394-E7B5A9A71874";
        }

        internal static string ApplicationId()
        {
            return "5B40E673-EF2B-4A50-9DCB-205BF6C88DC9";
        }

        internal static void ValidateAuthorizationKey(string authorizationKey)
        {
            // Null or whitespace-only keys fail first. The comparison with != is ordinal and
            // case-sensitive, so a lowercase copy of the expected key is rejected.
            if (string.IsNullOrWhiteSpace(authorizationKey) || authorizationKey != ExpectedAuthorizationKey())
            {
                throw new Exception("Invalid key.");
            }
        }

        internal static string GetDefaultFolderName()
        {
            return "DEFAULT_FOLDER_NAME";
        }
    }
}
