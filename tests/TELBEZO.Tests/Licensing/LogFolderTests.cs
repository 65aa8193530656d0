using System;
using System.IO;
using Xunit;

namespace TELBEZO.Tests.Licensing
{
    public class LogFolderTests
    {
        [Fact]
        public void LogFolderIsMadeUnderSharedApplicationDataWhereNoCommonDocumentsFolderIs()
        {
            string commonDocuments = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
            string root = commonDocuments.Length > 0
                ? Path.GetDirectoryName(commonDocuments)
                : Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            string rootFolder = Path.Combine(root, "ROOT_FOLDER_NAME");
            bool made = !Directory.Exists(rootFolder);
            try
            {
                // The folder the licensing client's debug log and its ledger are kept in.
                string folder = TELBEZO.Licensing.Client.Common.BaseLogFolder();

                Assert.Equal(Path.Combine(rootFolder, "LOG_FOLDER_NAME"), folder);
                Assert.True(Directory.Exists(folder));
            }
            finally
            {
                if (made && Directory.Exists(rootFolder)) Directory.Delete(rootFolder, true);
            }
        }
    }
}
