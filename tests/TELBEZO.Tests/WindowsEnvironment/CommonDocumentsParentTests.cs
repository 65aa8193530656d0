using System;
using System.IO;
using System.Reflection;
using TELBEZO.Util.CommonDialogs;
using Xunit;
using static TELBEZO.Tests.SheetGenerator.SheetGeneratorTests;

namespace TELBEZO.Tests.WindowsEnvironment
{
    /// <summary>
    /// The lookups of the common documents folder's parent: where the machine gives no common documents folder (Mono),
    /// each makes or reads its folder under the shared application data folder.
    /// </summary>
    public class CommonDocumentsParentTests
    {
        private static string Root
        {
            get
            {
                string commonDocuments = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
                return commonDocuments.Length > 0
                    ? Path.GetDirectoryName(commonDocuments)
                    : Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            }
        }

        /// <summary>Calls the lookup; checks the folder it gives is made; removes the top folder if the call made it.</summary>
        private static void AssertMade(string top, string sub, Func<string> lookup)
        {
            top = Path.Combine(Root, top);
            bool made = !Directory.Exists(top);
            try
            {
                string folder = lookup();

                Assert.Equal(Path.Combine(top, sub), folder);
                Assert.True(Directory.Exists(folder));
            }
            finally
            {
                if (made && Directory.Exists(top)) Directory.Delete(top, true);
            }
        }

        private static object Private(Type type, string method) =>
            type.GetMethod(method, BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);

        [Fact]
        public void SupportSettingsFolder()
        {
            // The folder the suite's ribbon and the about forms read the support settings from.
            AssertMade("TELBEZO", "WallLegends", () => (string)Private(typeof(TELBEZOSupportSettings), "GetAppDataPath"));
        }

        [Fact]
        public void LicensingLogFolder()
        {
            // The folder the licensing client's debug log and its ledger are kept in.
            AssertMade("ROOT_FOLDER_NAME", "LOG_FOLDER_NAME", TELBEZO.Licensing.Client.Common.BaseLogFolder);
        }

        [Fact]
        public void SharedSuiteSettingsFolder()
        {
            // The folder SuiteSettingsDAL reads a suite's shared settings file from.
            AssertMade("TELBEZOSoftware", "RoamingSettings", () => (string)Private(typeof(TELBEZO.RET.SuiteSettingsDAL.SuiteSettingsDAL), "GetCommonDocumentsFolder"));
        }

        [Fact]
        public void SheetGeneratorTemplateFolder()
        {
            string folder = Path.Combine(Root, "TELBEZO Software", "Sheet Generator");
            string name = "Template " + Guid.NewGuid().ToString("N") + ".dwg";
            bool made = !Directory.Exists(folder);
            // The shared folder holding a template, as an install or an earlier copy leaves it.
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, name), "{}");
            try
            {
                Assert.Equal(Path.Combine(folder, name), Call(T("Common"), null, "GetTemplateFilePath", name));
            }
            finally
            {
                File.Delete(Path.Combine(folder, name));
                if (made) Directory.Delete(folder);
            }
        }
    }
}
