/*
 * Answers questions about the current Windows account. One method returns the SID string of
 * UserPrincipal.Current. The other checks whether any claim of the current identity has the
 * built-in Administrators group SID as its value.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices.AccountManagement;
using System.Security.Claims;
using System.Security.Principal;

namespace TELBEZO.Windows.Environment
{
    public class UserTools
    {
        public static string GetCurrentUserSID()
        {
            WindowsIdentity id = WindowsIdentity.GetCurrent();
            SecurityIdentifier s = id.User;

            return UserPrincipal.Current.Sid.ToString();
        }


        public static bool CurrentUserHasAdminPrivileges()
        {
            var currentWindowsIdentity = WindowsIdentity.GetCurrent();
            if (currentWindowsIdentity != null)
            {
                var builtinAdministratorSid = new SecurityIdentifier(WellKnownSidType.BuiltinAdministratorsSid, null);
                var currentWindowsPrincipal = new WindowsPrincipal(currentWindowsIdentity);
                IEnumerable<Claim> userClaims = currentWindowsPrincipal.UserClaims;
                foreach (var claim in userClaims)
                {
                    // Compares claim values as plain strings against the Administrators SID
                    // string, and returns at the first match.
                    if (claim.Value.Equals(builtinAdministratorSid.Value))
                    {
                        return true;
                    }
                }
            }
            // Also reached when no identity is returned, so a missing identity counts as not
            // admin.
            return false;
        }

    }
}
