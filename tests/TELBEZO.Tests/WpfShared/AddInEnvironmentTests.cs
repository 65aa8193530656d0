using System;
using System.IO;
using TELBEZO.Wpf.Shared;
using Xunit;

namespace TELBEZO.Tests.WpfShared
{
    public class AddInEnvironmentTests
    {
        [Fact]
        public void SharedSettingsFolderIsMadeUnderSharedApplicationDataWhereNoCommonDocumentsFolderIs()
        {
            string name = "Environment Probe " + Guid.NewGuid().ToString("N");
            string commonDocuments = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
            string root = commonDocuments.Length > 0
                ? Path.GetDirectoryName(commonDocuments)
                : Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            string expected = Path.Combine(root, "TELBEZO_Tools/" + name);
            try
            {
                var environment = new AddInEnvironment(false, false, name, "TELBEZO.Probe", typeof(AddInEnvironmentTests).Assembly, null, Guid.Empty);

                Assert.Equal(expected, environment.ApplicationSettingsFolder);
                Assert.True(Directory.Exists(expected));
            }
            finally
            {
                if (Directory.Exists(expected)) Directory.Delete(expected, true);
                string user = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TELBEZO_Tools/" + name);
                if (Directory.Exists(user)) Directory.Delete(user, true);
            }
        }
    }
}
