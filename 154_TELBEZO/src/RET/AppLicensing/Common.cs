using System;
using System.Collections.Generic;
using System.IO;

namespace TELBEZO.RET.AppLicensing
{
    /// <summary>
    /// Shared values and checks of the licensing classes, written from their callers. The codes
    /// are the ones the callers hand in: add-ins pass the licensing authorization key to
    /// LicenseManager, and TELBEZO.CIM.AppLicensingUtils passes its application ID to ProductInfo.
    /// </summary>
    internal static class Common
    {
        /// <summary>Applications that already showed their trial notice in this process.</summary>
        internal static List<string> EntryList;

        internal const int LicenseKeyLength = 25;

        internal static string GetExpectedCode() => "<LICENSING_AUTHORIZATION_KEY>";

        internal static string GetSecondaryExpectedCode() => "5B40E673-EF2B-4A50-9DCB-205BF6C88DC9";

        /// <summary>The program name given to the licence library.</summary>
        internal static string GetDefaultCode() => "telbezo";

        internal static void ValidateCode(string code) => Validate(code, GetExpectedCode());

        internal static void ValidateSecondaryCode(string code) => Validate(code, GetSecondaryExpectedCode());

        private static void Validate(string code, string expected)
        {
            if (string.IsNullOrWhiteSpace(code))
                throw new ArgumentNullException("authorizationKey");
            if (!string.Equals(code.Trim(), expected, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentOutOfRangeException("authorizationKey", "The authorization key is not valid.");
        }

        internal static string GetCommonDataFolder()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TELBEZO Software");
            Directory.CreateDirectory(folder);
            return folder;
        }

        private static string MarkerFilePath() => Path.Combine(GetCommonDataFolder(), Resources.SilentLicensingMarkerFileName);

        internal static bool IsMarkerPresent() => File.Exists(MarkerFilePath());

        internal static void WriteMarkerFile() => File.WriteAllText(MarkerFilePath(), DateTime.UtcNow.ToString("o"));

        /// <summary>True when the machine's maker names a hypervisor.</summary>
        internal static bool IsVirtualMachine()
        {
            try
            {
                string vendor = File.Exists("/sys/class/dmi/id/sys_vendor") ? File.ReadAllText("/sys/class/dmi/id/sys_vendor") : string.Empty;
                foreach (string name in new[] { "VMware", "VirtualBox", "innotek", "QEMU", "KVM", "Xen", "Parallels" })
                    if (vendor.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0)
                        return true;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>True when the process runs under a test environment (TELBEZO_TEST_ENVIRONMENT set).</summary>
        internal static bool IsTestEnvironment() => !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("TELBEZO_TEST_ENVIRONMENT"));

        internal static string FormatProductNotice() => "Trial licenses are not available on a virtual machine.";

        internal static string FormatProductDetails() => "Trial licenses are not available in a test environment.";

        internal static TELBEZO.Licensing.LicenseManagerUtils GetLicenseManager() => new TELBEZO.Licensing.LicenseManagerUtils();
    }
}
