/*
 * Answers Active Directory questions about the logged-on user and about any user, group, domain or
 * domain controller. It mostly uses System.DirectoryServices.AccountManagement, and uses
 * DirectorySearcher where a raw LDAP filter is needed. CurrentUserIsInADGroup remembers its
 * answers in two static, upper-cased name lists that every instance shares. Those lists are read
 * back from an AES-encrypted per-user file in the temp folder when a directory lookup throws, and
 * are written again by the finalizer when marked dirty. Lookups that take an optional Forest try
 * the current domain first, then walk the forest's domains, and return the first hit with the
 * domain it came from. A static timeout set through DirectorySearcherTimeoutInSeconds is applied
 * to the DirectorySearchers built for the email and sAMAccountName searches.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using System.Text;
using System.Reflection;
using System.Windows.Forms;
using TELBEZO.Util.EmailTools;
using TELBEZO.Util.EncryptionTools;
using System.Security.Principal;
using System.Security.Permissions;
using System.Net.NetworkInformation;
using System.DirectoryServices;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.DirectoryServices.ActiveDirectory;
using System.DirectoryServices.AccountManagement;
namespace TELBEZO.Util.ActiveDirectoryTools {
    ///
    /// This is the main class used to find information about Active Directory (users, groups, domains and domain controllers).
    /// The groups that the current user has already been validated in (or not) are remembered so that future checks
    /// are faster. The remembered lists are shared by all instances and are saved to an encrypted file in the temp folder.
    ///
    public partial class ActiveDirectoryFunctions {
        /// <summary>
        /// Upper-cased names of groups the current user was found to belong to. The list is static,
        /// so every instance reads and fills the same one, and LoadCache may replace the whole list
        /// object with the one read from the cache file.
        /// </summary>
        internal static List<string>
                                 MemberGroupNames;
        /// <summary>
        /// Upper-cased names of groups the current user is treated as not belonging to, including
        /// groups recorded only because the directory could not be asked. CurrentUserIsInADGroup
        /// checks MemberGroupNames first, so a name present in both lists counts as membership.
        /// </summary>
        internal static List<string>
                                 NonMemberGroupNames;
        /// <summary>
        /// Set by every CurrentUserIsInADGroup call, cache hit or not; the finalizer of any
        /// instance writes the cache file only while this is true.
        /// </summary>
        internal static bool
                                 CacheDirty;
        /// <summary>
        /// Becomes true the first time CurrentUserIsInADGroup's directory lookup throws; from then
        /// on that method answers only from the lists and reports any unlisted group as a
        /// non-member.
        /// </summary>
        internal static bool
                                 GroupLookupDisabled;
        /// <summary>
        /// The value last assigned through DirectorySearcherTimeoutInSeconds, kept exactly as given
        /// even when zero or negative.
        /// </summary>
        internal static Nullable<int> TimeoutSeconds;
        /// <summary>
        /// Derived from TimeoutSeconds by the property setter: it holds a value only for a positive
        /// seconds count, and searchers set ClientTimeout only when it has one.
        /// </summary>
        internal static Nullable<TimeSpan>
                          TimeoutSpan;

        /// <summary>
        /// Runs once per process before the class is first used; it only starts the shared state
        /// empty and does not read the cache file, so results remembered by earlier runs are not
        /// available until LoadCache runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static ActiveDirectoryFunctions() {
            MemberGroupNames = new List<string>();
            NonMemberGroupNames = new List<string>();
            CacheDirty = false;
            GroupLookupDisabled = false;
            // Both timeouts start without a value, so searchers keep their own default timeout
            // until the property is assigned.
            TimeoutSeconds = new Nullable<int>();
            TimeoutSpan = new Nullable<TimeSpan>();
        }

        /// <summary>
        /// Restores both lists from the cache file: the whole file is decrypted as one string,
        /// split at the marker, and each half is deserialized as an XML List&lt;string&gt;. Any
        /// failure, such as a missing file, a wrong key or damaged text, is swallowed, leaving in
        /// memory whatever lists were assigned by that point.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void LoadCache() {
            try {
                string ph = File.ReadAllText(GetCacheFilePath());
                TELBEZO.Util.EncryptionTools.Encryption 
                                           e = Common.GetEncryption();
                // The key comes from Common.GetConfigurationValue; SaveCache uses the same
                // algorithm and key source, and if they differ decryption fails and the catch
                // discards the file's contents.
                string pi  = 
                                e.Decrypt(ph,       TELBEZO.Util.EncryptionTools.EncryptionAlgorithm.AES128Bit, 
                                                                 Common.GetConfigurationValue());
                // The first occurrence of the marker separates the two lists; when it is absent pd
                // is -1, Substring(0, -1) throws ArgumentOutOfRangeException, and the catch leaves
                // both current lists untouched.
                int   
                                pd = 
                                pi.IndexOf("----END-OF-USERS----");
                string   pe = 
                                pi.Substring(0, pd);
                // Skips the marker's full length, so pf starts at the first character of the
                // second XML document.
                string    pf    = 
                                 pi.Substring(pd + "----END-OF-USERS----".Length);     
                // One serializer serves both halves because SaveCache wrote both as List<string>.
                XmlSerializer pg = 
                                 new XmlSerializer(typeof(List<string>));
                StringReader pb = 
                                 new StringReader(pe);
                // The member list is assigned before the second half is parsed, so if only the
                // second deserialization fails, the newly loaded member list sits beside the old
                // non-member list.
                MemberGroupNames = 
                                 (List<string>)pg.Deserialize(pb);
                pb = 
                                 new StringReader(pf);
                NonMemberGroupNames = 
                                 (List<string>)pg.Deserialize(pb);
            } catch {
            }
        }

        /// <summary>
        /// Writes both lists to the cache file as member XML, marker, non-member XML, encrypted as
        /// one string with the algorithm and key that LoadCache uses. The file is overwritten as a
        /// whole. Any failure, such as a temp subfolder that could not be created, is swallowed and
        /// nothing is saved. It reads only static state and is called from the finalizer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveCache() {
            try {
                string pj  = GetCacheFilePath();
                XmlSerializer    pl = new XmlSerializer(typeof(List<string>));
                StringBuilder    pa = new StringBuilder();
                // Each list gets its own StringBuilder so the two XML documents stay separate on
                // either side of the marker.
                StringWriter     e  = new StringWriter(pa);
                pl.Serialize(e, MemberGroupNames);
                StringBuilder    pm = new StringBuilder();
                e = new StringWriter(pm);
                pl.Serialize(e, NonMemberGroupNames);
                // The order must mirror LoadCache: text before the first marker is read back as
                // MemberGroupNames and text after it as NonMemberGroupNames.
                string
                                  pn   = pa.ToString() + "----END-OF-USERS----" + pm.ToString();
                Encryption pc = Common.GetEncryption();
                string   po  = pc.Encrypt(pn,
                                                 TELBEZO.Util.EncryptionTools.EncryptionAlgorithm.AES128Bit,
                                                 Common.GetConfigurationValue());
                // WriteAllText replaces any earlier file, so the saved lists reflect only the
                // in-memory state at the moment of finalization.
                File.WriteAllText(pj, po);
            } catch {
            }
        }

        /// <summary>
        /// Builds the per-user cache path from the temp folder and Environment.UserName; for the
        /// user name "user1" the result is the temp path plus
        /// ActiveDirectoryTools\ActiveDirectoryTools_Cache_for_user1.txt. A failed directory
        /// creation is ignored and the path is still returned; the later read or write then fails
        /// inside its own catch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetCacheFilePath() {
            string pp = 
                   "ActiveDirectoryTools_Cache_for_[LOGINNAME].txt"
                                   .Replace("[LOGINNAME]", Environment.UserName);
            string
                   ppa  = Path.Combine(Path.GetTempPath(), "ActiveDirectoryTools");
            if (!Directory.Exists(ppa)) {
                try {
                    Directory.CreateDirectory(ppa);
                } catch {
                }
            }
            return Path.Combine(ppa, pp);
        }

        /// <summary>
        /// Collects the distinct SID strings of a group's members. The domain used is the machine's
        /// network domain from IPGlobalProperties, not Domain.GetCurrentDomain. The group is found
        /// by name, and with recursive true the members of nested groups are returned too. Failures
        /// inside the try are swallowed and yield the SIDs gathered so far, possibly none. A
        /// failure creating the PrincipalContext happens outside the try and reaches the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<string> GetGroupMemberSids(string groupName, bool recursive) {
            List<string> memberSids = new List<string>();
            string domainName = IPGlobalProperties.GetIPGlobalProperties().DomainName;
            using (PrincipalContext context = new PrincipalContext(ContextType.Domain, domainName)) {
                try {
                    // FindByIdentity returns null when no group has this name; the list then stays
                    // empty and the caller records the user as a non-member.
                    GroupPrincipal group = GroupPrincipal.FindByIdentity(context, IdentityType.Name, groupName);
                    if (group != null) {
                        foreach (Principal member in group.GetMembers(recursive)) {
                            // Keeps each SID once, since one principal can be reached through more
                            // than one nested group.
                            if (!memberSids.Contains(member.Sid.Value)) {
                                memberSids.Add(member.Sid.Value);
                            }
                        }
                        group.Dispose();
                    }
                } catch {
                }
            }
            return memberSids;
        }

        /// <summary>
        /// Escapes the characters that have meaning in an LDAP search filter as a backslash plus
        /// two hex digits, so user text is matched literally; for example "a*b(c)" becomes
        /// "a\2ab\28c\29". Each input character is handled once, so the backslashes added here are
        /// not escaped again. A null input returns null.
        /// </summary>
        private static string EscapeLdapFilterValue(string value) {
            if (value == null) {
                return null;
            }
            StringBuilder escaped = new StringBuilder();
            foreach (char c in value) {
                switch (c) {
                    case '\\':
                        escaped.Append("\\5c");
                        break;
                    case '*':
                        escaped.Append("\\2a");
                        break;
                    case '(':
                        escaped.Append("\\28");
                        break;
                    case ')':
                        escaped.Append("\\29");
                        break;
                    case '\0':
                        escaped.Append("\\00");
                        break;
                    default:
                        escaped.Append(c);
                        break;
                }
            }
            return escaped.ToString();
        }

        ///
        /// Gets or sets the client timeout, in seconds, used when this class constructs a DirectorySearcher.
        /// When the value is not set or is not positive, the DirectorySearcher uses its own default timeout.
        ///
        public static Nullable<int> 
                                DirectorySearcherTimeoutInSeconds {
            // Returns the raw stored value, so a zero or negative value reads back as assigned
            // even though no timeout is applied.
            [
                MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return TimeoutSeconds;
            }
            [
                MethodImpl(MethodImplOptions.NoInlining)]
            set {
                // Keeps the derived TimeSpan in step with the seconds: 30 gives a TimeoutSpan of
                // 00:00:30, while 0, -5 or null clear it. Both fields are static, so the change
                // affects searchers that any instance creates afterwards.
                TimeoutSeconds = value;
                if (TimeoutSeconds.HasValue && TimeoutSeconds.Value > 0) {
                    TimeoutSpan = new 
                                  Nullable<TimeSpan>(new System.TimeSpan(0, 0, TimeoutSeconds.Value));
                } else {
                    TimeoutSpan = new         Nullable<TimeSpan>();
                }
            }
        }
        
        
        ///
        /// Class Constructor. 
        ///
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ActiveDirectoryFunctions(string authorizationKey) {
            // The key goes only to Common.ValidateName; the constructor sets no instance state,
            // since everything the methods share is static.
            Common.ValidateName(authorizationKey);
        }
        
        ///
        /// Class Destructor.
        ///
        [MethodImpl(MethodImplOptions.NoInlining)]
        ~ActiveDirectoryFunctions() {

            // Saves the remembered lists of groups if they were changed.
            try {
                // Runs on the finalizer thread whenever the garbage collector finalizes an
                // instance, so the caller does not control when the save happens, and several
                // instances may each rewrite the file. The catch keeps an exception from escaping
                // the finalizer, which would terminate the process.
                if (CacheDirty) {
                    SaveCache();
                }
            } catch {
            }
        }


        ///
        /// Checks to see if the currently logged on user is a member of the specified domain-wide
        /// Active Directory group. Results are remembered so that later checks for the same group are faster.
        ///
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CurrentUserIsInADGroup(string groupName) {
            // Marked dirty before any return, so even a pure cache hit makes the next finalizer
            // rewrite the file.
            CacheDirty = true;

            // Names are stored and looked up upper-cased with the invariant culture, so "Admins"
            // and "ADMINS" share one entry.
            if (MemberGroupNames.Contains(groupName.ToUpperInvariant()   ))
                return true;

            if (NonMemberGroupNames.Contains(groupName.ToUpperInvariant()   ))
                return false;
            
            // "Everyone" in any casing counts as membership without a directory query and is
            // remembered like any other group.
            if (groupName.ToUpperInvariant()   == "EVERYONE") {
                MemberGroupNames.Add(groupName.ToUpperInvariant()   );
                return true; 
            }

            try {
                if (!GroupLookupDisabled) {
                    // Membership is decided by comparing the members' SIDs against the SID of the
                    // Windows login, so an account of another domain or a local account with the
                    // same login name does not match, and nested groups are expanded because
                    // recursive is true.
                    if (GetGroupMemberSids(groupName, true).Contains(WindowsIdentity.GetCurrent().User.Value)) {
                        MemberGroupNames.Add(groupName.ToUpperInvariant()   );
                        return true;
                    } else {
                        NonMemberGroupNames.Add(groupName.ToUpperInvariant()   );
                        return false;
                    }
                }
            } catch {
                // Only exceptions that escape GetGroupMemberSids land here, such as a failure
                // creating the PrincipalContext or getting the current identity. They switch off
                // directory lookups for the rest of the process and replace the in-memory lists
                // with the saved file, when that file can be read.
                GroupLookupDisabled = true;
                LoadCache();
            }

            // Reached when lookups are disabled or have just failed: the group is recorded as a
            // non-member and false is returned.
            NonMemberGroupNames.Add(groupName.ToUpperInvariant()   );
            return false;
        }
        
        /// 
        /// Detects whether the current user's logged on domain is the TELBEZO domain.
        /// 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsCurrentDomainTheTELBEZODomain() {
            // Decides by SID, not by name: the SID of the current domain, read through
            // GetDomainSystemID, must equal the fixed string ignoring case. Errors from
            // discovering the current domain or reading its entry are not caught and reach the
            // caller.
            bool            result = false;

            Domain            currentDomain   = Domain.GetCurrentDomain();
            // Fixed SID text the current domain must carry; it is compared as a string and not
            // parsed.
            string         expectedSid  = "S-1-5-21-3291996234-4213709632-1400102705";
            string         currentSid   = GetDomainSystemID(currentDomain).ToString();
            if (expectedSid.Equals(currentSid, System.StringComparison.InvariantCultureIgnoreCase)) {
                return true;
            }

            return result;
        }

        /// 
        /// Searches for groups in AD by SamAccountName and by display name. If no domain is specified,
        /// the current domain is used. The wildcard (*) returns all groups.
        /// 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<GroupPrincipal> 
                       SearchForGroups(Domain      domain, string nameSearchText, SearchBy 
                                                  searchBy) {
            // Runs two PrincipalSearcher queries in the given domain, or the current one when
            // null: first on SamAccountName, then on DisplayName with the same pattern, and merges
            // the hits. The pattern follows searchBy; for "sales", Contains gives "*sales*",
            // StartsWith gives "sales*", EndsWith gives "*sales" and IsExactly gives "sales". The
            // text is not escaped, so an asterisk inside it still acts as a wildcard.
            PrincipalContext 
                                 context = null;
            if (domain == null) {
                context = new PrincipalContext(    ContextType.Domain, Domain.GetCurrentDomain().Name);
            } else {
                context = new PrincipalContext(    ContextType.Domain, domain.Name);
            }
            
            GroupPrincipal          filter  = new GroupPrincipal(context);
            // An exact "*" ignores searchBy and matches every group on both properties.
            if (nameSearchText == "*") {
                filter.SamAccountName = "*";
            } else {
                filter.SamAccountName = nameSearchText;   
                switch (searchBy) {
                    case SearchBy.IsExactly:
                        break;
                    case SearchBy.Contains:
                        filter.SamAccountName = "*" + filter.SamAccountName + "*";
                        break;
                    case SearchBy.EndsWith:
                        filter.SamAccountName = "*" + filter.SamAccountName;
                        break;
                    case SearchBy.StartsWith:
                        filter.SamAccountName = filter.SamAccountName + "*";
                        break;
                }
            }

            PrincipalSearcher       searcher = new PrincipalSearcher(filter);

            List<GroupPrincipal>          results = new List<GroupPrincipal>();
            foreach (GroupPrincipal group  in searcher.FindAll()) {
                results.Add(group);
            }
            
            // A fresh filter is needed because reusing the first one would keep its SamAccountName
            // condition and require both properties to match.
            filter = new GroupPrincipal(context);
            if (nameSearchText == "*") {
                filter.DisplayName = "*";
            } else {
                filter.DisplayName = nameSearchText;   
                switch (searchBy) {
                    case SearchBy.IsExactly:
                        break;
                    case SearchBy.Contains:
                        filter.DisplayName = "*" + filter.DisplayName + "*";
                        break;
                    case SearchBy.EndsWith:
                        filter.DisplayName = "*" + filter.DisplayName;
                        break;
                    case SearchBy.StartsWith:
                        filter.DisplayName = filter.DisplayName + "*";
                        break;
                }
            }

            PrincipalSearcher       displayNameSearcher = new PrincipalSearcher(filter);
            foreach (GroupPrincipal group  in displayNameSearcher.FindAll()) {
                // Skips groups already found by SamAccountName, as judged by List.Contains, so a
                // group matching on both properties appears once.
                if (!results.Contains(group)) {
                    results.Add(group);
                }
            }

            return results;
        }
        
        /// 
        /// Searches for users in AD by SamAccountName and by display name. If no domain is specified,
        /// the current domain is used. The wildcard (*) returns all users.
        /// 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<UserPrincipal> 
                       SearchForUsers(Domain      domain, string nameSearchText, SearchBy 
                                                searchBy) {
            // The same two-pass search as SearchForGroups, for users: SamAccountName first, then
            // DisplayName, merged in that order.
            PrincipalContext 
                                 context = null;
            if (domain == null) {
                context = new PrincipalContext(ContextType.Domain, Domain.GetCurrentDomain().Name);
            } else {
                context = new PrincipalContext(ContextType.Domain, domain.Name);
            }

            UserPrincipal           filter  = new UserPrincipal(context);
            // An exact "*" ignores searchBy and returns every user on both passes.
            if (nameSearchText == "*") {
                filter.SamAccountName = "*";
            } else {
                filter.SamAccountName = nameSearchText;   
                switch (searchBy) {
                    case SearchBy.IsExactly:
                        break;
                    case SearchBy.Contains:
                        filter.SamAccountName = "*" + filter.SamAccountName + "*";
                        break;
                    case SearchBy.EndsWith:
                        filter.SamAccountName = "*" + filter.SamAccountName;
                        break;
                    case SearchBy.StartsWith:
                        filter.SamAccountName = filter.SamAccountName + "*";
                        break;
                }
            }

            PrincipalSearcher       searcher = new PrincipalSearcher(filter);

            List<UserPrincipal>          results = new List<UserPrincipal>();
            foreach (UserPrincipal user  in searcher.FindAll()) {
                results.Add(user);
            }
            
            // A new filter object, so the DisplayName pass carries no SamAccountName condition.
            filter = new UserPrincipal(context);
            if (nameSearchText == "*") {
                filter.DisplayName = "*";
            } else {
                filter.DisplayName = nameSearchText;   
                switch (searchBy) {
                    case SearchBy.IsExactly:
                        break;
                    case SearchBy.Contains:
                        filter.DisplayName = "*" + filter.DisplayName + "*";
                        break;
                    case SearchBy.EndsWith:
                        filter.DisplayName = "*" + filter.DisplayName;
                        break;
                    case SearchBy.StartsWith:
                        filter.DisplayName = filter.DisplayName + "*";
                        break;
                }
            }

            PrincipalSearcher       displayNameSearcher = new PrincipalSearcher(filter);
            foreach (UserPrincipal user  in displayNameSearcher.FindAll()) {
                // Skips users already returned by the first pass.
                if (!results.Contains(user)) {
                    results.Add(user);
                }
            }

            return results;
        }
        
        /// 
        /// Uses the passed-in directoryEntry to obtain the corresponding GroupPrincipal, searching the current domain
        /// first (when no forest is passed in) and then all domains in the forest.
        /// 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public GroupPrincipal 
                       GetGroupPrincipalForDirectoryEntry(DirectoryEntry directoryEntry, out 
                                                            Domain  foundInDomain,       Forest forest = 
                                                            null) {
            // Resolves a group's directory entry to a GroupPrincipal through its sAMAccountName
            // and distinguishedName. With no forest given, the current domain is tried first, then
            // the other domains of the current forest. With a forest given, each of its domains is
            // tried in order. The first match sets foundInDomain; no match returns null and leaves
            // foundInDomain null.
            if (directoryEntry == null) {
                throw new ArgumentNullException("directoryEntry");
            }

            // Refreshing first ensures that sAMAccountName and distinguishedName are loaded from the
            // directory.
            directoryEntry.RefreshCache();
            
            foundInDomain = null;
            // The account name narrows the search in each domain and the distinguished name then
            // picks the exact object.
            string      samAccountName    = (string)directoryEntry.Properties["sAMAccountName"].Value;
            string      distinguishedName = (string)directoryEntry.Properties["distinguishedName"].Value;
            GroupPrincipal         group = null;
            Domain          currentDomain  = null;
            // Only this path records currentDomain; when a forest is passed in, currentDomain
            // stays null and the loop below tries every domain.
            if (forest == null) {
                forest = Forest.GetCurrentForest();
                currentDomain  = Domain.GetCurrentDomain();
                group = GetGroupPrincipalForSAMAccountNameAndDistinguishedName(currentDomain, samAccountName, distinguishedName);
                if (group != null) {
                    foundInDomain = currentDomain;
                    return group;
                }
            }
            foreach (Domain searchDomain  in forest.Domains) {
                // Skips a domain only when it is the same object as currentDomain.
                if (searchDomain != currentDomain) {
                    group = GetGroupPrincipalForSAMAccountNameAndDistinguishedName(searchDomain, samAccountName, distinguishedName);
                    if (group != null) {
                        foundInDomain = searchDomain;
                        return group;
                    }
                }
            }
            return null;
        }
        
        /// 
        /// Uses the passed-in directoryEntry to obtain the corresponding UserPrincipal, searching the current domain
        /// first (when no forest is passed in) and then all domains in the forest.
        /// 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserPrincipal 
                       GetUserPrincipalForDirectoryEntry(DirectoryEntry directoryEntry, out 
                                                           Domain  foundInDomain,       Forest forest = 
                                                           null) {
            // The same search as GetGroupPrincipalForDirectoryEntry, returning a UserPrincipal:
            // current domain first when no forest is given, then each domain of the forest, with
            // foundInDomain set for the first hit.
            if (directoryEntry == null) {
                throw new ArgumentNullException("directoryEntry");
            }

            // Refreshing first ensures that sAMAccountName and distinguishedName are loaded from the
            // directory.
            directoryEntry.RefreshCache();

            foundInDomain = null;
            string      samAccountName    = (string)directoryEntry.Properties["sAMAccountName"].Value;
            string      distinguishedName = (string)directoryEntry.Properties["distinguishedName"].Value;
            UserPrincipal          user = null;
            Domain          currentDomain  = null;
            // As in the group version, a passed-in forest leaves currentDomain null, so all of its
            // domains are searched.
            if (forest == null) {
                forest = Forest.GetCurrentForest();
                currentDomain  = Domain.GetCurrentDomain();
                user = GetUserPrincipalForSAMAccountNameAndDistinguishedName(currentDomain, samAccountName, distinguishedName);
                if (user != null) {
                    foundInDomain = currentDomain;
                    return user;
                }
            }
            foreach (Domain searchDomain  in forest.Domains) {
                if (searchDomain != currentDomain) {
                    user = GetUserPrincipalForSAMAccountNameAndDistinguishedName(searchDomain, samAccountName, distinguishedName);
                    if (user != null) {
                        foundInDomain = searchDomain;
                        return user;
                    }
                }
            }
            return null;
        }
        
        /// 
        /// Retrieves the directory entry (ADSI object) for the specified principal, with its cache refreshed.
        /// 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DirectoryEntry GetDirectoryEntryForPrincipal(Principal  principal) {
            if (principal == null) {
                throw new ArgumentNullException("principal");
            }
            var de = new DirectoryEntry("LDAP://" + principal.DistinguishedName);
            if (de != null) {
                de.RefreshCache();
            }
            return de;
        }
        
        /// 
        /// Retrieves information about the current authentication domain using Domain.GetCurrentDomain.
        /// 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Domain GetCurrentDomain() {
            // Exceptions from Domain.GetCurrentDomain, such as when the process is not in a domain
            // context, reach the caller unchanged.
            return Domain.GetCurrentDomain();
        }
        
        /// 
        /// Retrieves the name of the current authentication domain.
        /// 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetCurrentDomainName() {
            // Name holds the DNS name of the current domain.
            return Domain.GetCurrentDomain().Name;
        }

        /// 
        /// Convenience method to get the system ID (SID) of the current domain.
        /// 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SecurityIdentifier GetCurrentDomainSystemID() {
            // Combines current-domain discovery with GetDomainSystemID; exceptions from either
            // step reach the caller.
            return GetDomainSystemID(Domain.GetCurrentDomain());
        }
        
        /// 
        /// Retrieves information about the current user: the UserPrincipal (returned), its directory entry,
        /// the SID of the user's domain, the user's SID and the user's SamAccountName.
        /// 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public     UserPrincipal 
                       GetCurrentUserInfo(out       DirectoryEntry usersDirectoryEntry, out 
                                            Domain    usersDomain, out      string usersDomainSID, out 
                                                        string usersSID, out       string usersSamAccountName) {
            // C# requires out parameters to be assigned, so defaults come first. They are then
            // filled in this order: directory entry, domain, domain SID, user SID, account name.
            usersDirectoryEntry = null;
            usersDomain = null;
            usersDomainSID = string.Empty;
            usersSID = string.Empty;
            usersSamAccountName = string.Empty;
            // UserPrincipal.Current resolves the identity the thread runs as.
            UserPrincipal          currentUser = UserPrincipal.Current;
            usersDirectoryEntry = GetDirectoryEntryForPrincipal(currentUser);
            Domain          userDomain = GetDomainForPrincipal(currentUser);
            // If GetDomainForPrincipal finds no domain it returns null, and GetDomainSystemID then
            // throws ArgumentNullException, so the call fails instead of returning partial
            // results.
            usersDomainSID = GetDomainSystemID(userDomain).ToString();
            usersSID = currentUser.Sid.ToString();
            usersSamAccountName = currentUser.SamAccountName;
            return currentUser;
        }
        
        /// 
        /// Returns the system ID (SID) for the specified domain.
        /// 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SecurityIdentifier GetDomainSystemID(Domain  domain) {
            // Reads the domain object's "objectID" attribute as raw bytes and converts it to a
            // SecurityIdentifier. RefreshCache loads the attribute before Properties is read, and
            // the using block disposes the entry once the value has been read.
            if (domain == null) {
                throw new ArgumentNullException("domain");
            }
            SecurityIdentifier 
                                result = null;
            using (var de = domain.GetDirectoryEntry()) {
                de.RefreshCache();
                byte[]            uidBytes    = (byte[])de.Properties["objectID"].Value;
                result = GetSecurityIdentifierFromSIDBytes(uidBytes);
            }
            return result;
        }

        /// 
        /// Returns a .NET security identifier object from the raw SID bytes.
        /// 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SecurityIdentifier GetSecurityIdentifierFromSIDBytes(byte[] SIDBytes) {
            // Parses the binary SID starting at offset 0 of the array; the SecurityIdentifier
            // constructor throws when the bytes do not form a valid SID.
            return new SecurityIdentifier(SIDBytes, 0);
        }
        
        /// 
        /// Retrieves the domain to which the specified principal belongs. When no forest is passed in,
        /// the current domain is checked first, then all domains of the forest.
        /// 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Domain GetDomainForPrincipal(Principal  principal, Forest forest = null) {
            // Finds the domain that holds the principal by asking IsPrincipalInDomain, which
            // matches the sAMAccountName and then the distinguished name. Without a forest, the
            // current domain is tried first; otherwise each domain of the given forest is tried in
            // turn. Returns null when no domain matches.
            if (principal == null) {
                throw new ArgumentNullException("principal");
            }

            Domain currentDomain = null;
            if (forest == null) {
                forest = Forest.GetCurrentForest();
                currentDomain  = Domain.GetCurrentDomain();
                if (IsPrincipalInDomain(principal, currentDomain)) {
                    return currentDomain;
                }
            }
            foreach (Domain searchDomain  in forest.Domains) {
                if (searchDomain != currentDomain) {
                    if (IsPrincipalInDomain(principal, searchDomain)) {
                        return searchDomain;
                    }
                }
            }
            return null;
        }
        
        /// 
        /// Returns the specified user, searching the domains of the forest. The searchForADSystemID may not be the actual SID 
        /// found, because the SID of a user can change over time; a different SID found is returned in newADSystemIDFound.
        /// 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public       UserPrincipal 
                       FindUserInForest(string searchForSamAccountName, string searchForADSystemID,   out 
                                          string  newADSystemIDFound, out      DirectoryEntry foundUserDirectoryEntry, out 
                                                    Domain    foundUserInDomain, Forest        forest = null) {
            // Finds a user by SID, falling back to the sAMAccountName when the SID is not found,
            // by calling FindUserInDomain for each domain in the same order as
            // GetUserPrincipalForDirectoryEntry. The out values come straight from the last
            // FindUserInDomain call, so on a null result they describe the last domain tried.
            if (string.IsNullOrWhiteSpace(searchForSamAccountName)) {
                throw new ArgumentNullException("searchForSamAccountName");
            }
            if (string.IsNullOrWhiteSpace(searchForADSystemID)) {
                throw new ArgumentNullException("searchForADSystemID");
            }
            
            newADSystemIDFound = string.Empty;
            foundUserDirectoryEntry = null;
            foundUserInDomain = null;
            UserPrincipal user = null;
            Domain        currentDomain  = null;
            // Without a forest, the current domain is tried first and skipped in the loop when it
            // is the same object.
            if (forest == null) {
                forest = Forest.GetCurrentForest();
                currentDomain  = Domain.GetCurrentDomain();
                user = FindUserInDomain(currentDomain, searchForSamAccountName, searchForADSystemID, out newADSystemIDFound, out foundUserDirectoryEntry);
                if (user != null) {
                    foundUserInDomain = currentDomain;
                    return user;
                }
            }
            foreach (Domain searchDomain  in forest.Domains) {
                if (searchDomain != currentDomain) {
                    user = FindUserInDomain(searchDomain, searchForSamAccountName, searchForADSystemID, out newADSystemIDFound, out foundUserDirectoryEntry);
                    if (user != null) {
                        foundUserInDomain = searchDomain;
                        return user;
                    }
                }
            }
            return null;
        }
        
        /// 
        /// Returns the specified user in the specified domain (only). FindByIdentity is tried with the SID first;
        /// if that fails, FindInNewDomain looks the user up by SamAccountName and the SID found is returned in newADSystemIDFound.
        /// 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserPrincipal 
                       FindUserInDomain(Domain      domain, string searchForSamAccountName, string 
                                          searchForADSystemID, out       string  newADSystemIDFound, out 
                                                                DirectoryEntry foundUserDirectoryEntry) {
            // Rejects a null domain and blank names or SIDs before any directory access, so
            // callers passing empty input get ArgumentNullException rather than an empty result.
            if (domain == null) {
                throw new ArgumentNullException("domain");
            }
            if (string.IsNullOrWhiteSpace(searchForSamAccountName)) {
                throw new ArgumentNullException("searchForSamAccountName");
            }
            if (string.IsNullOrWhiteSpace(searchForADSystemID)) {
                throw new ArgumentNullException("searchForADSystemID");
            }
			
            newADSystemIDFound = string.Empty;
            foundUserDirectoryEntry = null;
            UserPrincipal    newUser = null;
            PrincipalContext ctx     = new PrincipalContext(ContextType.Domain, domain.Name);
            // If this SID lookup succeeds, the user's underlying entry is refreshed and returned,
            // and newADSystemIDFound stays empty, which means the SID did not change.
            newUser = UserPrincipal.FindByIdentity(ctx, IdentityType.Sid, searchForADSystemID);
            if (newUser != null) {
                foundUserDirectoryEntry = (DirectoryEntry)newUser.GetUnderlyingObject();
                if (foundUserDirectoryEntry != null) {
                    foundUserDirectoryEntry.RefreshCache();
                }
                return newUser;
            }
            // FindInNewDomain searches by sAMAccountName and, when the object still carries the
            // old SID, reports the SID it found; the user is then looked up again by that SID. The
            // directory entry can be set while the result is null if that second lookup finds
            // nothing. Exceptions from FindInNewDomain are not caught here.
            foundUserDirectoryEntry = FindInNewDomain(domain, searchForSamAccountName, searchForADSystemID, out newADSystemIDFound);
            if (foundUserDirectoryEntry != null && !string.IsNullOrWhiteSpace(newADSystemIDFound)) {
                newUser = UserPrincipal.FindByIdentity(ctx, IdentityType.Sid, newADSystemIDFound);
            }
            return newUser;
        }

        /// 
        /// Retrieves a list containing the email addresses for the specified principal: the user's EmailAddress
        /// and the entries of the "proxyaddresses" attribute, with any "SMTP:" prefix removed.
        /// Nonstandard addresses can be ignored and only validly formatted addresses can be included.
        /// 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<string> 
                       GetAllEmailAddresses(Principal 
                                   principal, bool onlyIncludeValidEmailAddresses     = true, bool ignoreNonstandardAddresses = true) {
            // Collects a principal's addresses: the UserPrincipal EmailAddress first, then each
            // proxyaddresses entry. A leading "SMTP:" in any casing and surrounding spaces are
            // removed. With ignoreNonstandardAddresses false, every address is kept and
            // onlyIncludeValidEmailAddresses has no effect. With it true, addresses containing
            // either excluded upper-case domain marker are dropped, and the rest go through the
            // format check when onlyIncludeValidEmailAddresses is true.
            List<string>          addresses              = new        List<string>();
            UserPrincipal user = principal as 
                                 UserPrincipal;
            if (user != null) {
                if (!string.IsNullOrWhiteSpace(user.EmailAddress)) {
                    string         address = user.EmailAddress;
                    // Prefix removal ignores case, so "SMTP:" and "smtp:" are both stripped.
                    if (address.StartsWith("SMTP:", System.StringComparison.InvariantCultureIgnoreCase)) {
                        address = address.Substring("SMTP:".Length);
                    }
                    address = address.Trim();
                    if (!ignoreNonstandardAddresses) {
                        addresses.Add(address);
                    } else if (!address.Contains("@CTCPC.COM") & !address.Contains("@ZENROLIO.COM")) {
                        if (!onlyIncludeValidEmailAddresses) {
                            addresses.Add(address);
                        } else if (Common.GetEmailFunctions().IsEmailAddressOfValidFormat(address)) {
                            addresses.Add(address);
                        }
                    }
                }
            }
            // The underlying object is taken for any principal type, not only users, so groups and
            // other principals also contribute proxy addresses; the refresh makes sure
            // proxyaddresses is read from the directory.
            DirectoryEntry entry = (DirectoryEntry)principal.GetUnderlyingObject();
            entry.RefreshCache();
            PropertyCollection  properties = entry.Properties;
            PropertyValueCollection proxyAddresses = null;
            if (properties != null) {
                proxyAddresses = properties["proxyaddresses"];
            }
            if (proxyAddresses != null) {
                foreach (object value  in proxyAddresses) {
                    string
                                      address  = (string)value;
                    // Only the "SMTP:" prefix is removed, in any casing; entries carrying any
                    // other prefix keep it as written.
                    if (address.StartsWith("SMTP:", System.StringComparison.InvariantCultureIgnoreCase)) {
                        address = address.Substring("SMTP:".Length);
                    }
                    address = address.Trim();
                    // Skips blank entries and exact duplicates; the duplicate test is
                    // case-sensitive, so two addresses differing only in letter case are both
                    // kept.
                    if (!string.IsNullOrWhiteSpace(address) && !addresses.Contains(address)) {
                        if (!ignoreNonstandardAddresses) {
                            addresses.Add(address);
                        } else if (!address.Contains("@CTCPC.COM") & !address.Contains("@ZENROLIO.COM")) {
                            if (!onlyIncludeValidEmailAddresses) {
                                addresses.Add(address);
                            } else if (Common.GetEmailFunctions().IsEmailAddressOfValidFormat(address)) {
                                addresses.Add(address);
                            }
                        }
                    }
                }
            }
            return addresses;
        }
        
        /// 
        /// Returns the user matching the email address, searching the domains of the forest.
        /// 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public       UserPrincipal 
                       FindUserInForestByEmailAddress(string      emailAddress, out       DirectoryEntry 
                                                        foundUserDirectoryEntry, out       Domain        foundUserInDomain, Forest forest = 
                                                                                    null) {
            // Searches each domain for a user with this address through
            // FindUserInDomainByEmailAddress, current domain first when no forest is given. When
            // nothing matches, null is returned and the out entry comes from the last domain
            // tried.
            foundUserDirectoryEntry = null;
            foundUserInDomain = null;
            UserPrincipal user = null;
            Domain        currentDomain  = null;
            if (string.IsNullOrWhiteSpace(emailAddress)) {
                throw new ArgumentNullException("emailAddress");
            }
            if (forest == null) {
                forest = Forest.GetCurrentForest();
                currentDomain  = Domain.GetCurrentDomain();
                user = FindUserInDomainByEmailAddress(currentDomain, emailAddress, out foundUserDirectoryEntry);
                if (user != null) {
                    foundUserInDomain = currentDomain;
                    return user;
                }
            }
            foreach (Domain searchDomain  in forest.Domains) {
                if (searchDomain != currentDomain) {
                    user = FindUserInDomainByEmailAddress(searchDomain, emailAddress, out foundUserDirectoryEntry);
                    if (user != null) {
                        foundUserInDomain = searchDomain;
                        return user;
                    }
                }
            }
            return user;
        }
        
        /// 
        /// Returns the user at the specified domain (only) matching the email address. Users are searched first, then contacts.
        /// 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserPrincipal 
                       FindUserInDomainByEmailAddress(Domain      domain, string      emailAddress, out 
                                                        DirectoryEntry foundUserDirectoryEntry) {
            // Searches this domain with two raw LDAP queries: first user objects whose cn, mail or
            // SMTP proxy address equals the address, then contact objects whose mail equals it.
            // Each hit whose schema class is "user" is resolved to a UserPrincipal across the
            // domain's forest, and the first resolved hit is returned with its directory entry.
            // Returns null when neither pass resolves a user.
            foundUserDirectoryEntry = null;
            UserPrincipal user = null;
            if (domain == null) {
                throw new ArgumentNullException("domain");
            }
            if (string.IsNullOrWhiteSpace(emailAddress)) {
                throw new ArgumentNullException("emailAddress");
            }
            // The address is escaped so characters such as '*' or '(' match literally instead of
            // acting as wildcards or filter syntax; the same value fills all three alternatives.
            string      filter = string.Format("(&(objectCategory=Person)(objectClass=user)(|(cn={0})(mail={0})(proxyAddresses=SMTP:{0})))", EscapeLdapFilterValue(emailAddress));
            using (DirectoryEntry root = domain.GetDirectoryEntry()) {
                root.RefreshCache();
                using (DirectorySearcher searcher = new DirectorySearcher(root, filter, new string
                                                                    [] {
                                                                    "ADsPath",
                                                                    "instanceType",
                                                                    "distinguishedName",
                                                                    "objectClass"})) {
                    // ClientTimeout is set only when a positive timeout has been configured.
                    if (TimeoutSpan.HasValue) {
                        searcher.ClientTimeout = TimeoutSpan.Value;
                    }
                    // Referral chasing lets the search follow referrals returned by the domain
                    // controller instead of stopping at them.
                    searcher.ReferralChasing = ReferralChasingOption.All;
                    SearchResultCollection results = searcher.FindAll();
                    if (results != null && results.Count > 0) {
                        foreach (SearchResult result  in results) {
                            DirectoryEntry
                            entry   = result.GetDirectoryEntry();
                            if (entry != null) {
                                if (entry.SchemaClassName.Equals("user", System.StringComparison.InvariantCultureIgnoreCase)) {
                                    Domain                         foundDomain;
                                    // Resolution goes through domain.Forest with a forest passed
                                    // in, so no current-domain preference applies and the
                                    // principal may come from any domain of that forest.
                                    user = GetUserPrincipalForDirectoryEntry(entry, out foundDomain, domain.Forest);
                                    if (user != null) {
                                        foundUserDirectoryEntry = entry;
                                        if (foundUserDirectoryEntry != null) {
                                            foundUserDirectoryEntry.RefreshCache();
                                        }
                                        return user;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The second pass targets contact objects and matches only on the mail attribute, with
            // the same escaping.
            filter = string.Format("(&(ObjectCategory=Contact)(mail={0}))", EscapeLdapFilterValue(emailAddress));
            using (DirectoryEntry root = domain.GetDirectoryEntry()) {
                root.RefreshCache();
                using (DirectorySearcher searcher = new DirectorySearcher(root, filter, new string
                                                                    [] {
                                                                    "ADsPath",
                                                                    "instanceType",
                                                                    "distinguishedName",
                                                                    "objectClass"})) {
                    if (TimeoutSpan.HasValue) {
                        searcher.ClientTimeout = TimeoutSpan.Value;
                    }
                    searcher.ReferralChasing = ReferralChasingOption.All;
                    SearchResultCollection results  = searcher.FindAll();
                    if (results != null && results.Count > 0) {
                        foreach (SearchResult result  in results) {
                            DirectoryEntry
                            entry   = result.GetDirectoryEntry();
                            if (entry != null) {
                                // Refreshed before SchemaClassName is read; only entries whose
                                // schema class is "user" go on to be resolved.
                                entry.RefreshCache();
                                if (entry.SchemaClassName.Equals("user", System.StringComparison.InvariantCultureIgnoreCase)) {
                                    Domain                         foundDomain;
                                    user = GetUserPrincipalForDirectoryEntry(entry, out foundDomain, domain.Forest);
                                    if (user != null) {
                                        foundUserDirectoryEntry = entry;
                                        return user;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return user;
        }
        
        /// 
        /// Returns whether any domain controller of the passed-in domain (or the current domain if not specified)
        /// can be reached. An exception while enumerating the domain controllers is returned in the exception parameter;
        /// exceptions for single domain controllers are skipped.
        /// 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsAnyDomainControllerAlive(out Exception exception, Domain domain = null) {
            // Walks the domain's controllers and returns true at the first one whose IPAddress and
            // GetDirectorySearcher calls complete without throwing; a controller that throws is
            // skipped. If finding the domain or enumerating its controllers throws, that exception
            // is handed back through exception and false is returned. A domain with no usable
            // controller, or none at all, gives false with exception left null.
            exception = null;
            try {
                if (domain == null) {
                    domain = Domain.GetCurrentDomain();
                }
                foreach (DomainController dc in domain.FindAllDomainControllers()) {
                    try {
                        string      ip = dc.IPAddress;
                        // The searcher is not used further; getting it together with the IP
                        // address serves as the reachability probe.
                        DirectorySearcher        searcher = dc.GetDirectorySearcher();
                        return true;
                    } catch {
                        continue;
                    }
                }
            } catch (System.Exception ex) {
                exception = ex;
                return false;
            }
            
            return false;
        }
        
        /// 
        /// Returns the default domain controller, as named by the dnsHostName of RootDSE.
        /// 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DomainController GetDefaultDomainController() {
            // RootDSE reports in dnsHostName the host name of the domain controller the default
            // bind reached. That name is matched ignoring case against the current domain's
            // controllers, and null is returned when none matches.
            DirectoryEntry rootDse = new DirectoryEntry("LDAP://RootDSE");
            string      dnsHostName = rootDse.Properties["dnsHostName"].Value.ToString();
            foreach (DomainController dc in Domain.GetCurrentDomain().FindAllDomainControllers()) {
                if (dc.Name.Equals(dnsHostName, System.StringComparison.InvariantCultureIgnoreCase)) {
                    return dc;
                }
            }
            return null;
        }
        
        /// 
        /// Returns all domain controllers for the passed-in domain or the default (current) domain if not specified. 
        /// 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<DomainController> GetDomainControllers(Domain domain = null) {
            // Copies the controller collection into a List so callers get an ordinary list they
            // can keep.
            List<DomainController> ret = new List<DomainController>();
            if (domain == null) {
                domain = Domain.GetCurrentDomain();
            }

            foreach (DomainController dc in domain.FindAllDomainControllers()) {
                ret.Add(dc);
            }
            return ret;

        }
        
        /// 
        /// Returns a specific domain controller, by name, for the passed-in domain or the default (current) domain if not specified. 
        /// If there is no match, then nothing is returned.
        /// 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DomainController GetDomainControllerByName(string domainControllerName, Domain domain = null) {
            
            if (domain == null) {
                domain = Domain.GetCurrentDomain();
            }

            // The argument is compared against DomainController.Name, the controller's full DNS
            // name, ignoring case, so a short host name alone does not match.
            foreach (DomainController dc in domain.FindAllDomainControllers()) {
                if (dc.Name.Equals(domainControllerName, System.StringComparison.InvariantCultureIgnoreCase)) {
                    return dc;
                }
            }
            return null;
        }

        /// 
        /// Returns a specific domain controller, by IP address, for the passed-in domain or the default (current) domain if not specified. 
        /// If there is no match, then nothing is returned.
        /// 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DomainController GetDomainControllerByIP(string domainControllerIPAddress, Domain domain = null) {
            
            if (domain == null) {
                domain = Domain.GetCurrentDomain();
            }

            // A plain text comparison of the IP address string, so the argument must be written
            // exactly as the controller reports it.
            foreach (DomainController dc in domain.FindAllDomainControllers()) {
                if (dc.IPAddress.Equals(domainControllerIPAddress, System.StringComparison.InvariantCultureIgnoreCase)) {
                    return dc;
                }
            }
            return null;
        }

        /// 
        /// Returns whether the specified user's name and password can be used to log on against the passed-in domain or the default (current) domain if not specified. 
        /// This call attempts to check whether the user is disabled; if that check fails, it is silently skipped and the normal check proceeds.
        /// 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool AreUserCredentialsValid(string userName, string password, out string reasonInvalid, Domain domain = null) {
            // Returns false with a reason in three cases, checked in this order: the account
            // cannot be found, the account is disabled, or the password fails. reasonInvalid stays
            // empty when the credentials are valid.
            reasonInvalid = string.Empty;
            if (domain == null) {
                domain = Domain.GetCurrentDomain();
            }
            using (PrincipalContext context = new PrincipalContext(ContextType.Domain, domain.Name)) {
                // FindByIdentity without an IdentityType accepts any identity form the library
                // recognizes, such as a sAMAccountName or a user principal name.
                UserPrincipal newUser = UserPrincipal.FindByIdentity(context, userName);
                if (newUser == null) {
                    reasonInvalid = string.Format("User '{0}' is not a valid user in the '{1}' domain.", userName, domain.Name);
                    return false;
                }
                try {
                    // Errors while reading the enabled state are ignored, and the password check
                    // still runs.
                    if (IsUserDisabled(newUser)) {
                        reasonInvalid = string.Format("User '{0}' exists but is disabled.", userName);
                        return false;
                    }
                } catch {
                    
                }
                // Negotiate lets the library pick Kerberos or NTLM for the credential bind.
                bool bValid = context.ValidateCredentials(userName, password, ContextOptions.Negotiate);
                if (!bValid) {
                    reasonInvalid = string.Format("User '{0}' exists but the password doesn't match.", userName);
                }
                return bValid;
            }
        }

        /// <summary>
        /// Enabled is a nullable bool; only an explicit false counts as disabled, so an unknown
        /// state (null) is treated as enabled.
        /// </summary>
        private static bool IsUserDisabled(UserPrincipal user) {
            return user.Enabled == false;
        }
        
        /// 
        /// Returns the specified group, searching the domains of the forest. The searchForADSystemID may not be the actual SID 
        /// found, because the SID of a group can change over time; a different SID found is returned in newADSystemIDFound.
        /// 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public       GroupPrincipal 
                       FindGroupInForest(string searchForSamAccountName, string searchForADSystemID,   out 
                                           string    newADSystemIDFound, out      Domain        foundGroupInDomain, out 
                                                       DirectoryEntry foundGroupDirectoryEntry,   Forest        forest = 
                                                                      null) {
            // Group counterpart of FindUserInForest: each domain is tried through
            // FindGroupInDomain, current domain first when no forest is given, and on a null
            // result the out values reflect the last domain tried.
            newADSystemIDFound = string.Empty;
            foundGroupDirectoryEntry = null;
            foundGroupInDomain = null;
            GroupPrincipal        group = null;
            Domain                currentDomain  = null;
            if (string.IsNullOrWhiteSpace(searchForSamAccountName)) {
                throw new ArgumentNullException("searchForSamAccountName");
            }
            if (string.IsNullOrWhiteSpace(searchForADSystemID)) {
                throw new ArgumentNullException("searchForADSystemID");
            }
            
            if (forest == null) {
                forest = Forest.GetCurrentForest();
                currentDomain  = Domain.GetCurrentDomain();
                group = FindGroupInDomain(currentDomain, searchForSamAccountName, searchForADSystemID, out newADSystemIDFound, out foundGroupDirectoryEntry);
                if (group != null) {
                    foundGroupInDomain = currentDomain;
                    return group;
                }
            }
            foreach (Domain searchDomain  in forest.Domains) {
                if (searchDomain != currentDomain) {
                    group = FindGroupInDomain(searchDomain, searchForSamAccountName, searchForADSystemID, out newADSystemIDFound, out foundGroupDirectoryEntry);
                    if (group != null) {
                        foundGroupInDomain = searchDomain;
                        return group;
                    }
                }
            }
            return group;
        }
        
        /// 
        /// Returns the specified group found by its name, searching the domains of the forest.
        /// 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public       GroupPrincipal 
                       FindGroupInForestByDisplayName(string    searchForGroupDisplayName, out 
                                                        Domain  foundGroupInDomain,       out                                                      DirectoryEntry 
                                                                    foundGroupDirectoryEntry,   Forest forest = 
                                                                                   null) {
            // Tries each domain through FindGroupInDomainByDisplayName, current domain first when
            // no forest is given, and returns the first group found with its domain and directory
            // entry, or null.
            foundGroupDirectoryEntry = null;
            foundGroupInDomain = null;
            GroupPrincipal        group = null;
            Domain                currentDomain  = null;
            if (string.IsNullOrWhiteSpace(searchForGroupDisplayName)) {
                throw new ArgumentNullException("searchForGroupDisplayName");
            }
            
            if (forest == null) {
                forest = Forest.GetCurrentForest();
                currentDomain  = Domain.GetCurrentDomain();
                group = FindGroupInDomainByDisplayName(currentDomain, searchForGroupDisplayName, out foundGroupDirectoryEntry);
                if (group != null) {
                    foundGroupInDomain = currentDomain;
                    return group;
                }
            }
            foreach (Domain searchDomain  in forest.Domains) {
                if (searchDomain != currentDomain) {
                    group = FindGroupInDomainByDisplayName(searchDomain, searchForGroupDisplayName, out foundGroupDirectoryEntry);
                    if (group != null) {
                        foundGroupInDomain = searchDomain;
                        return group;
                    }
                }
            }
            return group;
        }
        
        /// 
        /// Returns the specified group at the passed-in domain. FindByIdentity is tried with the SID first;
        /// if that fails, FindInNewDomain looks the group up by SamAccountName and the SID found is returned in newADSystemIDFound.
        /// 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public         GroupPrincipal 
                       FindGroupInDomain(Domain      domain, string searchForSamAccountName, string 
                                           searchForADSystemID, out       string    newADSystemIDFound, out DirectoryEntry foundGroupDirectoryEntry) {
                                               
            // Group counterpart of FindUserInDomain: SID lookup first, then FindInNewDomain by
            // sAMAccountName, then a second lookup by the SID it reports. A directory entry can
            // come back through foundGroupDirectoryEntry while the result is null, and
            // newADSystemIDFound stays empty when the original SID was found.
            if (domain == null) {
                throw new ArgumentNullException("domain");
            }
            if (string.IsNullOrWhiteSpace(searchForSamAccountName)) {
                throw new ArgumentNullException("searchForSamAccountName");
            }
            if (string.IsNullOrWhiteSpace(searchForADSystemID)) {
                throw new ArgumentNullException("searchForADSystemID");
            }

            newADSystemIDFound = string.Empty;
            foundGroupDirectoryEntry = null;
            GroupPrincipal     newGroup = null;
            PrincipalContext   ctx      = new PrincipalContext(ContextType.Domain, domain.Name);
            newGroup = GroupPrincipal.FindByIdentity(ctx, IdentityType.Sid, searchForADSystemID);
            if (newGroup != null) {
                foundGroupDirectoryEntry = (DirectoryEntry)newGroup.GetUnderlyingObject();
                if (foundGroupDirectoryEntry != null) {
                    foundGroupDirectoryEntry.RefreshCache();
                }
                return newGroup;
            }
            foundGroupDirectoryEntry = FindInNewDomain(domain, searchForSamAccountName, searchForADSystemID, out newADSystemIDFound);
            if (foundGroupDirectoryEntry != null && !string.IsNullOrWhiteSpace(newADSystemIDFound)) {
                newGroup = GroupPrincipal.FindByIdentity(ctx, IdentityType.Sid, newADSystemIDFound);
            }
            return newGroup;
        }

        /// 
        /// Returns the specified group at the passed-in domain by its name. If not found, nothing is returned.
        /// 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public GroupPrincipal 
                       FindGroupInDomainByDisplayName(Domain      domain, string 
                                                        searchForGroupDisplayNameName, out 
                                                        DirectoryEntry foundGroupDirectoryEntry) {
                                               
            // The lookup uses IdentityType.Name, so it matches the group's name as FindByIdentity
            // understands it, not the DisplayName property used by SearchForGroups.
            if (domain == null) {
                throw new ArgumentNullException("domain");
            }
            if (string.IsNullOrWhiteSpace(searchForGroupDisplayNameName)) {
                throw new ArgumentNullException("searchForGroupDisplayName");
            }
            
            foundGroupDirectoryEntry = null;
            GroupPrincipal     newGroup = null;
            PrincipalContext   ctx      = new PrincipalContext(ContextType.Domain, domain.Name);
            newGroup = GroupPrincipal.FindByIdentity(ctx, IdentityType.Name, searchForGroupDisplayNameName);
            if (newGroup != null) {
                // The underlying directory entry is refreshed before it is handed out; it stays
                // null when no group matched.
                foundGroupDirectoryEntry = (DirectoryEntry)newGroup.GetUnderlyingObject();
                if (foundGroupDirectoryEntry != null) {
                    foundGroupDirectoryEntry.RefreshCache();
                }
            }
            return newGroup;
        }
        
        /// 
        /// Searches for the specified group or user in the passed-in domain by its sAMAccountName, using a DirectorySearcher.
        /// When the found object carries the old SID, its directory entry is returned and the SID found is returned in
        /// newADSystemIDFound. Exceptions are not caught.
        /// 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DirectoryEntry 
                       FindInNewDomain(Domain      newDomainToSearch, string searchForSamAccountName, 
                                         string        oldADSystemID,   out       string  newADSystemIDFound) {
            // Looks up one object of any class by its escaped sAMAccountName and checks whether
            // its objectSid values include oldADSystemID, compared as text ignoring case. Only on
            // a match is its first objectID value converted to a SID for newADSystemIDFound, and
            // its directory entry refreshed and returned. When nothing is found, or the SID does
            // not match, the result is null. Exceptions are not caught.
            newADSystemIDFound = string.Empty;
            DirectoryEntry 
                                 ret   = null;
            SearchResult   sr    = null;
            bool           found = false;
            using (DirectorySearcher searcher = new DirectorySearcher(newDomainToSearch.GetDirectoryEntry())) {
                if (TimeoutSpan.HasValue) {
                    searcher.ClientTimeout = TimeoutSpan.Value;
                }
                searcher.Filter          = "(&(objectClass=*)(sAMAccountName=" + EscapeLdapFilterValue(searchForSamAccountName) + "))";
                searcher.PropertiesToLoad.Add("objectID");
                searcher.PropertiesToLoad.Add("objectSid");
                // FindOne returns the first result or null; only the two requested attributes are
                // loaded into it.
                sr = searcher.FindOne();
                if (sr != null) {
                    ResultPropertyValueCollection  objSids = sr.Properties["objectSid"];
                    if (objSids != null) {
                        foreach (object objSid in objSids) {
                            // Only byte-array values are turned into SIDs; values of any other
                            // type are skipped.
                            if (objSid.GetType().Equals(typeof(byte[]))) {
                                SecurityIdentifier si = GetSecurityIdentifierFromSIDBytes((byte[])objSid);
                                if (si != (SecurityIdentifier)null && si.ToString().Equals(oldADSystemID, System.StringComparison.InvariantCultureIgnoreCase)) {
                                    found = true;
                                    break;
                                }
                            }
                        }
                    }
                    if (found) {
                        ResultPropertyValueCollection  objIDs = sr.Properties["objectID"];
                        if (objIDs != null) {
                            foreach (object objID in objIDs) {
                                if (objID.GetType().Equals(typeof(byte[]))) {
                                    SecurityIdentifier si = GetSecurityIdentifierFromSIDBytes((byte[])objID);
                                    if (si != (SecurityIdentifier)null) {
                                        // The first value that converts is taken and the loop
                                        // stops.
                                        newADSystemIDFound = si.ToString();
                                        break;
                                    }
                                }
                            }
                        }
                        ret    = sr.GetDirectoryEntry();
                    }
                }
            }
            if (ret != null) {
                ret.RefreshCache();
            }
            return ret;
        }
        
        /// 
        /// Returns the domain associated with the passed-in system ID (SID) within the passed-in forest
        /// (or the current forest). If not found, nothing is returned.
        /// 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Domain GetDomainBySID(string domainSystemID, Forest forest = null) {
            
            // Reads the SID of each domain in the forest through GetDomainSystemID and returns the
            // first whose text equals domainSystemID ignoring case. An exception while reading any
            // domain stops the search and reaches the caller.
            if (string.IsNullOrWhiteSpace(domainSystemID)) {
                throw new ArgumentNullException("domainSystemID");
            }
            
            if (forest == null) {
                forest = Forest.GetCurrentForest();
            }
            foreach (Domain dom in forest.Domains) {
                SecurityIdentifier sid = GetDomainSystemID(dom);
                if (sid != (SecurityIdentifier)null && sid.ToString().Equals(domainSystemID, System.StringComparison.InvariantCultureIgnoreCase)) {
                    return dom;
                }
            }
            return null;
        }

        /// 
        /// Returns the "primary" email address of the principal: the UserPrincipal EmailAddress, else the "mail" attribute
        /// of the directory entry, else one of the addresses from GetAllEmailAddresses (optionally chosen by the user
        /// when there are several).
        /// 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetPrimaryEmailAddress(Principal principal, ref DirectoryEntry userDirectoryEntry, bool promptToSelectFromMultipleAddresses, bool validateEmailAddressFormat = true) {
            // Picks one address through a chain of fallbacks: the UserPrincipal EmailAddress, then
            // the first "mail" value of the directory entry, then the list from
            // GetAllEmailAddresses. When validateEmailAddressFormat is true, a candidate with a
            // bad format is cleared before the next fallback is tried. Returns an empty string
            // when nothing qualifies.
            string emailAddress = string.Empty;
            UserPrincipal newUser = principal as UserPrincipal;
            if (newUser != null) {
                emailAddress = newUser.EmailAddress ?? string.Empty;
            }
            if (!string.IsNullOrWhiteSpace(emailAddress) & validateEmailAddressFormat) {
                if (!Common.GetEmailFunctions().IsEmailAddressOfValidFormat(emailAddress)) {
                    emailAddress = string.Empty;
                }
            }

            if (string.IsNullOrWhiteSpace(emailAddress)) {
                try {
                    // Through the ref parameter the caller gets back the entry bound here and can
                    // reuse it; an entry passed in is refreshed instead of bound again.
                    if (userDirectoryEntry == null) {
                        userDirectoryEntry = GetDirectoryEntryForPrincipal(principal);
                    } else {
                        userDirectoryEntry.RefreshCache();
                    }
                    // A missing "mail" value throws when indexed, as does a failed bind; the catch
                    // leaves emailAddress empty so the next fallback runs.
                    emailAddress = userDirectoryEntry.Properties["mail"][0].ToString();
                } catch {
                }
            }
            if (!string.IsNullOrWhiteSpace(emailAddress) & validateEmailAddressFormat) {
                if (!Common.GetEmailFunctions().IsEmailAddressOfValidFormat(emailAddress)) {
                    emailAddress = string.Empty;
                }
            }

            if (string.IsNullOrEmpty(emailAddress)) {
                // Passes validateEmailAddressFormat as onlyIncludeValidEmailAddresses and leaves
                // ignoreNonstandardAddresses at its default of true, so addresses with the
                // excluded domain markers are not offered.
                List<string> myEmailAddresses = GetAllEmailAddresses(principal, validateEmailAddressFormat);
                if (myEmailAddresses.Count == 1) {
                    emailAddress = myEmailAddresses[0];
                } else if (myEmailAddresses.Count > 0) {
                    // With several candidates and prompting on, the user picks one in a dialog,
                    // and closing it without OK leaves the result empty. Without prompting, the
                    // first listed address is used.
                    if (promptToSelectFromMultipleAddresses) {
                        var sel = new frmSelectEmail(myEmailAddresses);
                        if (sel.ShowDialog() == DialogResult.OK) {
                            emailAddress = sel.GetSelectedEmail();
                        }
                    } else {
                        emailAddress = myEmailAddresses[0];
                    }
                }
            }
            // Trims whichever candidate was chosen, including one picked in the dialog.
            if (emailAddress != null) {
                emailAddress = emailAddress.Trim();
            }

            return emailAddress;
        }
        
        /// 
        /// Returns True or False depending on whether the principal has the specified email address or not.
        /// 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool PrincipalHasThisEmailAddress(Principal principal, string desiredEmailAddress) {
            // Compares against every address of the principal with both filters off, so addresses
            // with the excluded markers and badly formatted ones count too; the trimmed desired
            // address is matched ignoring case.
            if (principal == null) {
                throw new ArgumentNullException("principal");
            }
            if (string.IsNullOrWhiteSpace(desiredEmailAddress)) {
                throw new ArgumentNullException("desiredEmailAddress");
            }
            List<string> allEmails = GetAllEmailAddresses(principal, false, false);
            desiredEmailAddress = desiredEmailAddress.Trim();
            foreach (string s in allEmails) {
                if (s.Equals(desiredEmailAddress, System.StringComparison.InvariantCultureIgnoreCase)) {
                    return true;
                }
            }
            return false;
        }

        /// 
        /// Returns the group in the specified domain (or the current domain) with the given SamAccountName and distinguished name.
        /// 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public GroupPrincipal GetGroupPrincipalForSAMAccountNameAndDistinguishedName(Domain searchInDomain, string SAMAccountName, string distinguishedName) {
            // The sAMAccountName narrows the search and the distinguished name, compared ignoring
            // case, picks the exact object; a null domain means the current domain.
            if (searchInDomain == null) {
                searchInDomain = Domain.GetCurrentDomain();
            }
            GroupPrincipal filter = new GroupPrincipal(new PrincipalContext(ContextType.Domain, searchInDomain.Name));
            filter.SamAccountName = SAMAccountName;
            PrincipalSearcher searcher = new PrincipalSearcher(filter);
            foreach (Principal found in searcher.FindAll()) {
                // Matching the distinguished name makes sure the result is the directory object
                // the caller described, not just a group with an equal account name.
                if (found is GroupPrincipal && found.DistinguishedName.Equals(distinguishedName, System.StringComparison.InvariantCultureIgnoreCase)) {
                    return found as GroupPrincipal;
                }
            }
            return null;
        }

        /// 
        /// Returns the user in the specified domain (or the current domain) with the given SamAccountName and distinguished name.
        /// 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserPrincipal GetUserPrincipalForSAMAccountNameAndDistinguishedName(Domain searchInDomain, string SAMAccountName, string distinguishedName) {
            // User counterpart: searches by sAMAccountName in the domain, or the current one when
            // null, then requires the distinguished name to match ignoring case.
            if (searchInDomain == null) {
                searchInDomain = Domain.GetCurrentDomain();
            }
            UserPrincipal filter = new UserPrincipal(new PrincipalContext(ContextType.Domain, searchInDomain.Name));
            filter.SamAccountName = SAMAccountName;
            PrincipalSearcher searcher = new PrincipalSearcher(filter);
            foreach (Principal found in searcher.FindAll()) {
                if (found is UserPrincipal && found.DistinguishedName.Equals(distinguishedName, System.StringComparison.InvariantCultureIgnoreCase)) {
                    return found as UserPrincipal;
                }
            }
            return null;
        }

        /// 
        /// Returns whether the user or group principal exists in the specified domain (or the current domain).
        /// 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsPrincipalInDomain(Principal UserOrGroupPrincipal, Domain domain) {
            // Builds a filter of the same principal type, searches the domain for its
            // sAMAccountName, and returns true when a hit has the same distinguished name. Only
            // user and group principals are accepted and any other type throws. A null domain
            // means the current domain.
            if (UserOrGroupPrincipal == null) {
                throw new ArgumentNullException("UserOrGroupPrincipal");
            }
            if (domain == null) {
                domain = Domain.GetCurrentDomain();
            }
            Principal filter = null;
            PrincipalContext context = new PrincipalContext(ContextType.Domain, domain.Name);
            if (UserOrGroupPrincipal is UserPrincipal) {
                filter = new UserPrincipal(context);
            } else if (UserOrGroupPrincipal is GroupPrincipal) {
                filter = new GroupPrincipal(context);
            } else {
                throw new Exception("Only user and group principals are supported.");
            }
            filter.SamAccountName = UserOrGroupPrincipal.SamAccountName;
            PrincipalSearcher searcher = new PrincipalSearcher(filter);
            foreach (Principal found in searcher.FindAll()) {
                // This comparison uses == and is case-sensitive, unlike the ignore-case
                // comparisons in the SAMAccountName-and-distinguished-name helpers.
                if (UserOrGroupPrincipal.DistinguishedName == found.DistinguishedName) {
                    return true;
                }
            }
            return false;
        }

        /// 
        /// Returns whether the current user is a member of the named group in the specified domain (or the current domain).
        /// 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsCurrentUserMemberOfGroup(string groupName, bool includeNestedGroupMembers, Domain domain = null, bool allowExceptions = false) {
            // Unlike CurrentUserIsInADGroup, this asks the directory on every call and uses no
            // cached lists. The group is found by name via FindGroupInDomainByDisplayName. Its
            // members, including nested ones when requested, are compared by SID with
            // UserPrincipal.Current, and only user members are considered. allowExceptions governs
            // only the not-found case; other errors still propagate.
            bool isMember = false;
            if (domain == null) {
                domain = Domain.GetCurrentDomain();
            }
            DirectoryEntry groupEntry = null;
            GroupPrincipal group = FindGroupInDomainByDisplayName(domain, groupName, out groupEntry);
            if (group == null) {
                if (allowExceptions) {
                    throw new Exception(string.Format("Group '{0}' was not found in the '{1}' domain.", groupName, domain.Name));
                }
                return false;
            }
            UserPrincipal currentUser = UserPrincipal.Current;
            // Stops at the first member whose SID matches.
            foreach (Principal member in group.GetMembers(includeNestedGroupMembers)) {
                UserPrincipal memberUser = member as UserPrincipal;
                if (memberUser != null && memberUser.Sid.Value == currentUser.Sid.Value) {
                    isMember = true;
                    break;
                }
            }
            group.Dispose();
            return isMember;
        }

        /// 
        /// Returns whether the current user is a member of the named group, provided the current domain is the TELBEZO domain.
        /// 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsCurrentUserMemberOfTELBEZOGroup(string groupName, bool includeNestedGroupMembers = true, bool allowExceptions = false) {
            // The domain check runs first: outside the expected domain the answer is false, or an
            // exception when allowExceptions is true. Inside it, the call goes to
            // IsCurrentUserMemberOfGroup with a null domain, which means the current domain.
            if (!IsCurrentDomainTheTELBEZODomain()) {
                if (allowExceptions) {
                    throw new Exception(string.Format("The current domain '{0}' is not the expected domain.", Domain.GetCurrentDomain().Name));
                }
                return false;
            }
            return IsCurrentUserMemberOfGroup(groupName, includeNestedGroupMembers, null, allowExceptions);
        }

    }
}
