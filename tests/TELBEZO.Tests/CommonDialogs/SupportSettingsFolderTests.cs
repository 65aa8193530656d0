using System;
using System.IO;
using System.Reflection;
using TELBEZO.Util.CommonDialogs;
using Xunit;

namespace TELBEZO.Tests.CommonDialogs
{
    public class SupportSettingsFolderTests
    {
        [Fact]
        public void SupportSettingsFolderIsMadeUnderSharedApplicationDataWhereNoCommonDocumentsFolderIs()
        {
            string commonDocuments = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
            string root = commonDocuments.Length > 0
                ? Path.GetDirectoryName(commonDocuments)
                : Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            string top = Path.Combine(root, "TELBEZO");
            string expected = Path.Combine(top, "WallLegends");
            bool made = !Directory.Exists(top);
            try
            {
                // The folder the suite's ribbon and the about forms read the support settings from.
                string folder = (string)typeof(TELBEZOSupportSettings).GetMethod("GetAppDataPath", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);

                Assert.Equal(expected, folder);
                Assert.True(Directory.Exists(expected));
            }
            finally
            {
                if (made && Directory.Exists(top)) Directory.Delete(top, true);
            }
        }
    }
}
