/*
 * Runs once, before the class is first used, giving every shared collection an empty value and
 * clearing both flags, so instance constructors and group checks never meet a null cache.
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
        /// <summary>
        /// Initialize some global variables for this class
        /// </summary>
        static SuiteSettingsDAL()
        {
            AllowedUserNames = new List<string>();
            DeniedUserNames = new List<string>();
            ProductNameCache = new Dictionary<string, string>();
            SettingsCache = new Dictionary<string, SuiteFamilySettingsDS>();
            UserSettings = new SuiteFamilyUserSettingsDS();

            HasPendingChanges = false;
            GroupLookupFailed = false;
        }
    }
}
