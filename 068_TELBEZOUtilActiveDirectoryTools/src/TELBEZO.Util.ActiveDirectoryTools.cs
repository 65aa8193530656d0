/*
 * Declares the four-member SearchBy enumeration; the imported namespaces are not used by any code
 * here.
 */
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;
using System.DirectoryServices.AccountManagement;
using TELBEZO.Util.EmailTools;
using System.Net.NetworkInformation;
using TELBEZO.Util.EncryptionTools;

namespace TELBEZO.Util.ActiveDirectoryTools
{
    /// <summary>
    /// With no explicit values, the members take 0 through 3 in the order listed.
    /// </summary>
    public enum SearchBy { StartsWith, Contains, EndsWith, IsExactly };
}
