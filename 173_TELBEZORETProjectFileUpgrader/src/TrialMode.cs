/*
 * Keeps machine-wide trial usage counts for projects and families, capped at 5 and 10. The getters
 * load the counts lazily from an encrypted file on first read, and each setter writes both counts
 * back at once. Load and Save share the static fields and the _loaded flag. Any failure to read,
 * decrypt, parse or write sets both counts to their caps, which leaves nothing remaining.
 */
using TELBEZO.Licensing.Client;
using TELBEZO.Util.EncryptionTools;
using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

namespace TELBEZO.RET.ProjectFileUpgrader
{
    partial class TrialMode
    {
        /// <summary>
        /// An Unknown license type is also treated as trial, so only a recognised non-trial type
        /// returns false.
        /// </summary>
        static internal bool IsTrial()
        {
            if (TELBEZO.RET.ProjectFileUpgrader.Common.CurrentLicenseType == LicenseType.Trial)
            {
                return true;
            }
            if (TELBEZO.RET.ProjectFileUpgrader.Common.CurrentLicenseType == LicenseType.Unknown)
            {
                return true;
            }
            return false;
        }
        static int _projectsUsed = 5;
        static internal int ProjectsUsed
        {
            get
            {
                if (_loaded == false)
                {
                    Load();
                }
                return _projectsUsed;
            }
            set
            {
                _projectsUsed = value;
                try
                {
                    Save();
                }
                catch
                {
                    // A failed save sets both counts to their caps, so ProjectsRemaining and
                    // FamiliesRemaining become 0.
                    _projectsUsed = 5;
                    _familiesUsed = 10;
                }
            }
        }

        static internal int ProjectsRemaining
        {
            get
            {
                if (_loaded == false)
                {
                    Load();
                }
                // For example, 2 projects used gives 5 - 2 = 3 remaining.
                return 5 - _projectsUsed;
            }
        }

        static int _familiesUsed = 10;

        static internal int FamiliesUsed
        {
            get
            {
                if (_loaded == false)
                {
                    Load();
                }
                return _familiesUsed;
            }
            set
            {
                _familiesUsed = value;
                try
                {
                    Save();
                }
                catch
                {
                    _projectsUsed = 5;
                    _familiesUsed = 10;
                }
            }
        }

        static internal int FamiliesRemaining
        {
            get
            {
                if (_loaded == false)
                {
                    Load();
                }
                // For example, 4 families used gives 10 - 4 = 6 remaining.
                return 10 - _familiesUsed;
            }
        }

        static bool _loaded = false;
        static void Load()
        {
            if (System.IO.File.Exists(GetTrialFilePath()) == false)
            {
                try
                {
                    // No file yet means a fresh trial: the counts start at zero and the file is
                    // created with them.
                    _projectsUsed = 0;
                    _familiesUsed = 0;
                    _loaded = true;
                    Save();
                }
                catch
                {
                    _projectsUsed = 5;
                    _familiesUsed = 10;
                }
            }
            else
            {
                try
                {
                    // This is set before reading, so a failed read or parse is not retried on
                    // later reads and the caps set in the catch stay in effect.
                    _loaded = true;
                    string content = System.IO.File.ReadAllText(GetTrialFilePath());
                    // The decrypted text must hold at least three fields; the first is a format
                    // version and is not used here.
                    string[] parts = TELBEZO.RET.ProjectFileUpgrader.Common.GetEncryptor().Decrypt(content, EncryptionAlgorithm.TripleDES, ProtectedStrings.Get(8512)).Split(';');
                    int version = int.Parse(parts[0]);
                    _projectsUsed = int.Parse(parts[1]);
                    _familiesUsed = int.Parse(parts[2]);
                }
                catch
                {
                    _projectsUsed = 5;
                    _familiesUsed = 10;
                }
            }
        }

        static void Save()
        {
            // Writes format version 1 followed by both counts, in the field order Load parses.
            string text = 1.ToString() + ProtectedStrings.Get(8588) + _projectsUsed.ToString() + ProtectedStrings.Get(8588) + _familiesUsed.ToString();
            string encrypted = TELBEZO.RET.ProjectFileUpgrader.Common.GetEncryptor().Encrypt(text, EncryptionAlgorithm.TripleDES, ProtectedStrings.Get(8512));
            System.IO.File.WriteAllText(GetTrialFilePath(), encrypted);
        }

        static string GetTrialFilePath()
        {
            return Path.Combine(GetTrialFolder(), ProtectedStrings.Get(8594));
        }

        static string GetTrialFolder()
        {
            // The folder sits under the machine-wide common application data folder, so the counts
            // are shared by every user of the machine.
            string folder = Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), ProtectedStrings.Get(8612));
            DirectoryInfo directory = null;
            try
            {
                if (Directory.Exists(folder) == false)
                {
                    directory = Directory.CreateDirectory(folder);
                }
                else
                {
                    directory = new DirectoryInfo(folder);
                }
                DirectorySecurity security = directory.GetAccessControl();
                // Grants full control to an account from ProtectedStrings on the folder's child
                // folders and files only, because InheritOnly keeps the rule off the folder
                // itself.
                security.AddAccessRule(new FileSystemAccessRule(ProtectedStrings.Get(8664), FileSystemRights.FullControl, InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.InheritOnly, AccessControlType.Allow));
                directory.SetAccessControl(security);
            }
            catch
            {
            }
            // Errors creating the folder or setting its access are ignored, and the path is
            // returned either way.
            return folder;
        }
    }
}
