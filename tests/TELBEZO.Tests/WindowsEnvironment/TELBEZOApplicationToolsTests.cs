using System;
using System.Linq;
using Microsoft.Win32;
using TELBEZO.Windows.Environment;
using TELBEZO.Windows.Environment.Data;
using Xunit;

namespace TELBEZO.Tests.WindowsEnvironment
{
    public class TELBEZOApplicationToolsTests
    {
        private const string UninstallKey = @"Software\Microsoft\Windows\CurrentVersion\Uninstall";

        /// <summary>Writes current-user uninstall entries (display name, uninstall string), runs the scan and removes them.</summary>
        private static void WithEntries(string[,] entries, Action<string[]> check)
        {
            string[] keys = Enumerable.Range(0, entries.GetLength(0)).Select(i => "b1test_" + Guid.NewGuid().ToString("N")).ToArray();
            try
            {
                for (int i = 0; i < keys.Length; i++)
                    using (RegistryKey key = Registry.CurrentUser.CreateSubKey(UninstallKey + "\\" + keys[i]))
                    {
                        key.SetValue("DisplayName", entries[i, 0] + " " + keys[i]);
                        key.SetValue("VersionMajor", 0x18010005, RegistryValueKind.DWord);
                        if (entries[i, 1] != null) key.SetValue("UninstallString", entries[i, 1]);
                    }
                check(keys);
            }
            finally
            {
                foreach (string key in keys)
                    Registry.CurrentUser.DeleteSubKeyTree(UninstallKey + "\\" + key, false);
            }
        }

        // ProductStartup's environment check: the current user's uninstall entries are scanned; an entry
        // matching a defined product claims it, a second entry of a product already claimed comes back as
        // an unknown product, and entries matching no defined product are left out.
        [Fact]
        public void FindsUninstallEntriesOfTheCurrentUser()
        {
            WithEntries(new[,] { { "PRIVARA - Life Safety Overlay", null }, { "PRIVARA - Life Safety Overlay", null }, { "Autodesk Revit 2099", null } }, keys =>
            {
                Logger logger = new Logger();

                TELBEZO.Windows.Environment.Data.Products found = new TELBEZOApplicationTools().GetAllInstalledTELBEZOProducts(logger, true);

                TELBEZO.Windows.Environment.Data.Product[] overlay = found.Where(p => p.UninstallRegistrySubKeyName == keys[0] || p.UninstallRegistrySubKeyName == keys[1]).ToArray();
                Assert.Equal(2, overlay.Length);
                TELBEZO.Windows.Environment.Data.Product known = Assert.Single(overlay, p => p.IsKnown);
                Assert.Equal("PRIVARA - Life Safety Overlay", known.ProductDefinitionDisplayName);
                Assert.Equal(new Version(24, 1, 5), known.InstalledVersionFound);
                Assert.Equal("HKEY_CURRENT_USER", known.UninstallRegistryKeyHive);
                Assert.True(Assert.Single(overlay, p => !p.IsKnown).IsInstalled);
                Assert.DoesNotContain(found, p => p.UninstallRegistrySubKeyName == keys[2]);
                Assert.Contains("Known match: PRIVARA - Life Safety Overlay", logger.GetLogText());

                Assert.Single(new TELBEZOApplicationTools().GetAllInstalledTELBEZOProducts(null, false),
                    p => p.UninstallRegistrySubKeyName == keys[0] || p.UninstallRegistrySubKeyName == keys[1]);
            });
        }

        // The uninstall command is cut down to "setup -i <its .ini path>", and the product code is the whole
        // GUID between the braces.
        [Fact]
        public void UninstallStringKeepsTheIniPath_AndTheProductCodeIsTheWholeGuid()
        {
            WithEntries(new[,] { { "PRIVARA - Life Safety Overlay", @"C:\p\Setup.exe -i C:\p\{6F1C2A3E-0000-4000-8000-000000000009}\a.ini /q" } }, keys =>
            {
                TELBEZO.Windows.Environment.Data.Product product = new TELBEZOApplicationTools().GetAllInstalledTELBEZOProducts(null, false).Single(p => p.UninstallRegistrySubKeyName == keys[0]);

                Assert.Equal(@"setup -i C:\p\{6F1C2A3E-0000-4000-8000-000000000009}\a.ini", product.UninstallString);
                Assert.Equal("6F1C2A3E-0000-4000-8000-000000000009", product.InstalledProductCode);
            });
        }
    }
}
