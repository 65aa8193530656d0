/*
 * Holds the class's state: SuiteName belongs to each instance, while the group lists, product-name
 * and settings caches, user settings and both flags are static, so every instance in the process
 * shares and changes them.
 */
using System.Collections.Generic;
using System.DirectoryServices.AccountManagement;
using System.Net.NetworkInformation;
using System.Xml.Serialization;
using System.Security.Cryptography;
using TELBEZO.Products.Data;


namespace TELBEZO.RET.SuiteSettingsDAL
{
    public partial class SuiteSettingsDAL
    {
        internal string SuiteName;

        internal static List<string> AllowedUserNames;
        internal static List<string> DeniedUserNames;
        internal static Dictionary<string, string> ProductNameCache;
        internal static Dictionary<string, SuiteFamilySettingsDS> SettingsCache;
        internal static SuiteFamilyUserSettingsDS UserSettings;

        internal static bool HasPendingChanges;
        internal static bool GroupLookupFailed;
    }
}
