using System;
using System.Collections.Generic;
using System.IO;

namespace TELBEZO.RET.AppLicensing
{
    /// <summary>
    /// The licence settings of one application: a "name=value" file, as
    /// TELBEZO.Licensing.Client.LicensingSettings keeps it, holding LicenseType and
    /// LicenseServerPaths. The file lives in the common licensing folder and is seeded from the
    /// installation folder's settings file the first time. Kept in this assembly because its
    /// LicenseType is this assembly's own.
    /// </summary>
    internal class LicensingSettings
    {
        internal const string SettingsFileName = "LicensingSettings.txt";
        private readonly string settingsFilePath;

        internal LicensingSettings(string authorizationKey, string applicationInstallationFolder, string applicationDisplayName, string productLicenseVersion)
        {
            Common.ValidateCode(authorizationKey);
            if (string.IsNullOrWhiteSpace(applicationInstallationFolder) || !Directory.Exists(applicationInstallationFolder))
                throw new DirectoryNotFoundException(string.Format("The application installation folder [{0}] does not exist.", applicationInstallationFolder));
            if (string.IsNullOrWhiteSpace(applicationDisplayName))
                throw new ArgumentNullException("applicationDisplayName");
            if (string.IsNullOrWhiteSpace(productLicenseVersion))
                throw new ArgumentNullException("productLicenseVersion");

            string folder = Path.Combine(Common.GetCommonDataFolder(), "Licensing");
            Directory.CreateDirectory(folder);
            settingsFilePath = Path.Combine(folder, applicationDisplayName + " " + productLicenseVersion + ".settings");
            if (!File.Exists(settingsFilePath))
            {
                string seed = Path.Combine(applicationInstallationFolder, SettingsFileName);
                if (!File.Exists(seed))
                    throw new FileNotFoundException(string.Format("The licensing settings file [{0}] does not exist.", seed), seed);
                File.Copy(seed, settingsFilePath, false);
            }
        }

        internal LicenseType LicenseType
        {
            get
            {
                string value = GetSetting("LicenseType");
                foreach (LicenseType licenseType in Enum.GetValues(typeof(LicenseType)))
                    if (string.Equals(licenseType.ToString(), value.Trim(), StringComparison.OrdinalIgnoreCase))
                        return licenseType;
                throw new Exception(string.Format("The license settings file [{0}] contains an unknown license type [{1}].", settingsFilePath, value));
            }
            set { SetSetting("LicenseType", value.ToString()); }
        }

        internal string LicenseServerPaths
        {
            get { return GetSetting("LicenseServerPaths"); }
            set { SetSetting("LicenseServerPaths", value); }
        }

        private string GetSetting(string name)
        {
            foreach (string line in File.ReadAllLines(settingsFilePath))
                if (!line.StartsWith("//") && line.StartsWith(name + "=", StringComparison.OrdinalIgnoreCase))
                    return line.Substring(name.Length + 1);
            throw new Exception(string.Format("The license settings file [{0}] does not have a setting for [{1}].", settingsFilePath, name));
        }

        private void SetSetting(string name, string value)
        {
            var lines = new List<string>(File.ReadAllLines(settingsFilePath));
            int i = lines.FindIndex(l => l.StartsWith(name + "=", StringComparison.OrdinalIgnoreCase));
            string line = name + "=" + (value ?? string.Empty).Trim();
            if (i >= 0) lines[i] = line; else lines.Add(line);
            File.WriteAllLines(settingsFilePath, lines);
        }
    }
}
