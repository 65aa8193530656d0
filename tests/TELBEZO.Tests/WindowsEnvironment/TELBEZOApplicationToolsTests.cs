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

        // ProductStartup's environment check: the current user's uninstall entries are scanned;
        // only Autodesk Revit/AutoCAD/Production names are taken, and one no defined product
        // claims comes back as an unknown product with its version and uninstall details.
        [Fact]
        public void FindsUninstallEntriesOfTheCurrentUser()
        {
            string revit = "b1test_" + Guid.NewGuid().ToString("N");
            string other = "b1test_" + Guid.NewGuid().ToString("N");
            try
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(UninstallKey + "\\" + revit))
                {
                    key.SetValue("DisplayName", "Autodesk Revit 2099 " + revit);
                    key.SetValue("VersionMajor", 0x18010005, RegistryValueKind.DWord);
                    key.SetValue("UninstallString", @"C:\p\Setup.exe -i C:\p\a.ini");
                }
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(UninstallKey + "\\" + other))
                {
                    key.SetValue("DisplayName", "Some Viewer " + other);
                }
                Logger logger = new Logger();

                TELBEZO.Windows.Environment.Data.Products found = new TELBEZOApplicationTools().GetAllInstalledTELBEZOProducts(logger, true);

                Product product = found.Single(p => p.UninstallRegistrySubKeyName == revit);
                Assert.False(product.IsKnown);
                Assert.True(product.IsInstalled);
                Assert.Equal(new Version(24, 1, 5), product.InstalledVersionFound);
                Assert.Equal("setup -i ", product.UninstallString);
                Assert.Equal("HKEY_CURRENT_USER", product.UninstallRegistryKeyHive);
                Assert.DoesNotContain(found, p => p.UninstallRegistrySubKeyName == other);
                Assert.Contains("Unknown match: Autodesk Revit 2099 " + revit, logger.GetLogText());

                Assert.DoesNotContain(new TELBEZOApplicationTools().GetAllInstalledTELBEZOProducts(null, false),
                    p => p.UninstallRegistrySubKeyName == revit);
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(UninstallKey + "\\" + revit, false);
                Registry.CurrentUser.DeleteSubKeyTree(UninstallKey + "\\" + other, false);
            }
        }
    }
}
