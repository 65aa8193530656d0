/*
 * Decides whether the current Windows user belongs to a named Active Directory group and records
 * each answer in the shared allowed and denied name lists. It also keeps those lists in an
 * encrypted file so answers are still available when the directory can't be reached. IsUserInGroup
 * checks the lists first and then queries the directory through AllUsersInActiveDirectoryGroup. On
 * a directory failure it sets GroupLookupFailed, reloads the lists with
 * RetrieveUserCredentialsCache and stops querying. SaveUserCredentialsCache writes the lists back
 * to the file whose location GetUserCredentialsCachePath gives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.DirectoryServices.AccountManagement;
using System.Net.NetworkInformation;
using System.IO;
using System.Xml.Serialization;
using System.Security.Cryptography;
using TELBEZO.Products.Data;


namespace TELBEZO.RET.SuiteSettingsDAL
{
    public partial class SuiteSettingsDAL
    {
        /// <summary>
        /// Is the user in the group
        /// </summary>
        /// <param name="groupName"></param>
        /// <returns></returns>
        private static bool IsUserInGroup(string groupName)
        {
            // Marks the shared lists as changed on every call, cache hits included, so the
            // finalizer writes the credentials cache after any group check.
            HasPendingChanges = true;

            // Group names are stored upper-cased, so lookups ignore case: asking for "Sales" and
            // then "SALES" hits the same entry.
            if (AllowedUserNames.Contains(groupName.ToUpperInvariant()))
            {
                return true;
            }
            if (DeniedUserNames.Contains(groupName.ToUpperInvariant()))
            {
                return false;
            }

            // A group name equal to this constant is accepted without any directory query and
            // recorded as allowed.
            if (groupName.ToUpperInvariant() == _kOnlyTakeThisBranchDuringTesting)
            {
                AllowedUserNames.Add(groupName.ToUpperInvariant());
                return true;
            }

            try
            {
                // Once a lookup has failed, the directory isn't tried again in this process, and
                // unknown groups fall through to the denial at the end.
                if (GroupLookupFailed == false)
                {
                    if (AllUsersInActiveDirectoryGroup(groupName, true).Contains(Environment.UserName.ToLowerInvariant()))
                    {
                        AllowedUserNames.Add(groupName.ToUpperInvariant());
                        return true;
                    }
                    else
                    {
                        DeniedUserNames.Add(groupName.ToUpperInvariant());
                        return false;
                    }
                }
            }
            catch
            {
                // We couldn't contact Active Directory
                GroupLookupFailed = true;
                // Reloads both lists from the file, replacing the in-memory ones when the read
                // succeeds; the group passes only if the reloaded allowed list holds it, otherwise
                // it is recorded as denied below.
                RetrieveUserCredentialsCache();

                if (AllowedUserNames.Contains(groupName.ToUpperInvariant()))
                {
                    return true;
                }
            }

            DeniedUserNames.Add(groupName.ToUpperInvariant());
            return false; 
        }
        /// <summary>
        /// Get a list of all the Active Directory members from a particular group
        /// </summary>
        /// <param name="activeDirectoryGroupName"></param>
        /// <param name="recursive"></param>
        /// <returns></returns>
        private static List<string> AllUsersInActiveDirectoryGroup(string activeDirectoryGroupName, bool recursive)
        {
            List<string> result = new List<string>();
            string domain = IPGlobalProperties.GetIPGlobalProperties().DomainName;

            // Errors getting the domain name or creating this context are outside the inner try
            // and reach the caller, which is what makes IsUserInGroup switch to the file cache.
            using (PrincipalContext groupContext = new PrincipalContext(ContextType.Domain, domain))
            {
                // Any failure while finding the group or walking its members is swallowed and
                // returns the names gathered so far; a group that isn't found gives an empty list.
                try
                {
                    GroupPrincipal groupDS = GroupPrincipal.FindByIdentity(groupContext, IdentityType.Name, activeDirectoryGroupName);
                    if (groupDS != null)
                    {
                        foreach (Principal member in groupDS.GetMembers(recursive))
                        {
                            if (!result.Contains(member.SamAccountName.ToLowerInvariant()))
                            {
                                result.Add(member.SamAccountName.ToLowerInvariant());
                            }
                        }
                        groupDS.Dispose();
                    }
                }
                catch
                {
                }
            }

            return result;
        }
        /// <summary>
        /// Path to the user credentials cache file
        /// </summary>
        /// <returns></returns>
        private static string GetUserCredentialsCachePath()
        {
            string fileName = "UserCredentialsCache.dat".Replace("<UserName>", Environment.UserName);
            // The cache file sits in a TELBEZOSoftware folder under the user's Personal
            // (Documents) folder.
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "TELBEZOSoftware");
            if (!Directory.Exists(folder))
            {
                try
                {
                    Directory.CreateDirectory(folder);
                }
                catch
                {
                }
            }

            return Path.Combine(folder, fileName);
        }
        /// <summary>
        /// Save the user credentials to a file on disk
        /// </summary>
        private void SaveUserCredentialsCache()
        {
            try
            {
                string userCredentialsCachePath = GetUserCredentialsCachePath();

                //---------------------
                // Serialize the lists
                //---------------------

                XmlSerializer listSerializer = new XmlSerializer(typeof(List<string>));
                StringBuilder sb1 = new StringBuilder();
                StringWriter writer = new StringWriter(sb1);
                listSerializer.Serialize(writer, AllowedUserNames);

                StringBuilder sb2 = new StringBuilder();
                writer = new StringWriter(sb2);
                listSerializer.Serialize(writer, DeniedUserNames);

                // The parts are joined as allowed XML, separator text, denied XML;
                // RetrieveUserCredentialsCache splits at the first occurrence of the separator, so
                // this order must match it.
                string dataToEncrypt = sb1.ToString() + CredentialsCacheFilterText + sb2.ToString();

                //----------
                // Encrypt
                //----------

                string encryptedString = Common.GetEncryption().Encrypt(dataToEncrypt, Common.GetSaltText());

                // Overwrites the whole file; any failure in this method is swallowed, so the
                // finalizer that calls it never sees an exception.
                File.WriteAllText(userCredentialsCachePath, encryptedString);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Get the Active Directory Credentials from the file on disk
        /// </summary>
        private static void RetrieveUserCredentialsCache()
        {
            try
            {
                string userCredentialsCachePath = GetUserCredentialsCachePath();

                string encryptedString = File.ReadAllText(userCredentialsCachePath);

                //------------
                // Decrypt
                //------------

                string decryptedText = Common.GetEncryption().Decrypt(encryptedString, Common.GetSaltText());

                // If the separator is missing, IndexOf gives -1 and Substring throws; the catch
                // then leaves both lists as they were.
                int indexOfPipes = decryptedText.IndexOf(CredentialsCacheFilterText);
                string dataText1 = decryptedText.Substring(0, indexOfPipes);
                string dataText2 = decryptedText.Substring(indexOfPipes + CredentialsCacheFilterText.Length);

                XmlSerializer listSerializer = new XmlSerializer(typeof(List<string>));
                StringReader reader = new StringReader(dataText1);
                // The allowed list is assigned before the denied part is parsed, so a failure on
                // the second part leaves the new allowed list with the old denied list.
                AllowedUserNames = (List<string>)listSerializer.Deserialize(reader);
                
                reader = new StringReader(dataText2);
                DeniedUserNames = (List<string>)listSerializer.Deserialize(reader);
            }
            catch
            {
            }
        }
   }//End class
}//End namespace
