using System;
using System.IO;
using Xunit;
using static TELBEZO.Tests.SheetGenerator.SheetGeneratorTests;

namespace TELBEZO.Tests.SheetGenerator
{
    public class TemplateFolderTests
    {
        [Fact]
        public void TemplatesAreLookedForUnderSharedApplicationDataWhereNoCommonDocumentsFolderIs()
        {
            string commonDocuments = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
            string root = commonDocuments.Length > 0
                ? Path.GetDirectoryName(commonDocuments)
                : Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            string folder = Path.Combine(root, "TELBEZO Software", "Sheet Generator");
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
