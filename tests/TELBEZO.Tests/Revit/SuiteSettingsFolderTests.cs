using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace TELBEZO.Tests.Revit
{
    public class SuiteSettingsFolderTests
    {
        [Fact]
        public void SharedSuiteSettingsFolderIsMadeUnderSharedApplicationDataWhereNoCommonDocumentsFolderIs()
        {
            string commonDocuments = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
            string root = commonDocuments.Length > 0
                ? Path.GetDirectoryName(commonDocuments)
                : Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            string top = Path.Combine(root, "TELBEZOSoftware");
            string expected = Path.Combine(top, "RoamingSettings");
            bool made = !Directory.Exists(top);
            try
            {
                // The folder SuiteSettingsDAL reads a suite's shared settings file from.
                string folder = (string)typeof(TELBEZO.RET.SuiteSettingsDAL.SuiteSettingsDAL).GetMethod("GetCommonDocumentsFolder", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);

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
