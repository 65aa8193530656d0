using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using TELBEZO.RET.SuiteSettingsCommon;
using SuiteSettingsDAL = TELBEZO.RET.SuiteSettingsDAL.SuiteSettingsDAL;
using Xunit;

namespace TELBEZO.Tests.SuiteSettingsCommon
{
    public class SuiteSettingsCommonTests
    {
        private static readonly string Installations = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TELBEZOSoftware");

        [Theory]
        // The version after the "\Revit " marker names the common files folder.
        [InlineData(@"C:\Program Files\TELBEZO\Revit 2021\", "TELBEZO Product Suite", "2021 Common Files")]
        [InlineData(@"C:\Program Files\TELBEZO\Revit 2021\Ductulator 3\", "TELBEZO Product Suite", "2021Ductulator3 Common Files")]
        // A family folder: its own common folder, whatever version marker follows it.
        [InlineData(@"C:\Apps\RevitRooms\Revit 2022\", "RevitRooms", "RevitRooms")]
        [InlineData(@"C:\Apps\ExternalProducts\Revit 2022\", "ExternalProducts", "ExternalProducts")]
        [InlineData(@"C:\Apps\DuctEdge\Revit 2022\", "DuctEdge", "DuctEdge")]
        // No marker: the family's installation folder itself.
        [InlineData(@"C:\Apps\Suite\", "TELBEZO Product Suite", null)]
        public void CommonFilesFolderFollowsFamilyAndVersion(string executingFolder, string family, string commonFolder)
        {
            string main = Path.Combine(Installations, family);
            Assert.Equal(main, TELBEZORevitProductFolderUtils.GetProductMainInstallationFolder(executingFolder));
            Assert.Equal(commonFolder == null ? main : Path.Combine(main, commonFolder),
                TELBEZORevitProductFolderUtils.GetProductCommonFilesFolder(executingFolder));
        }

        [Fact]
        public void ActiveDirectoryButtonsAreReadBelowACommentOnTheFirstLine()
        {
            var dal = (SuiteSettingsDAL)FormatterServices.GetUninitializedObject(typeof(SuiteSettingsDAL));
            GC.SuppressFinalize(dal);
            string suite = "Suite" + Guid.NewGuid().ToString("N");
            typeof(SuiteSettingsDAL).GetField("SuiteName", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(dal, suite);
            string folder = (string)typeof(SuiteSettingsDAL).GetMethod("GetCommonDocumentsFolder", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            string file = Path.Combine(folder, suite + ".settings");
            File.WriteAllLines(file, new[] { "# Buttons and the groups that may use them", "Export=Admins", "Import=Admins;Editors" });
            try
            {
                Assert.Equal(new[] { "Export", "Import" }, dal.GetActiveDirectoryControlledButtonNames(folder));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void EditorRefusesBlankAndWrongKeys()
        {
            Assert.Throws<ArgumentNullException>(() => new Startup("  "));
            Assert.Throws<ArgumentOutOfRangeException>(() => new Startup("NOT-THE-KEY"));
        }
    }
}
