using System.IO;
using System.Reflection;
using Xunit;

namespace TELBEZO.Tests.Programs
{
    public class FileLinkManagerTests
    {
        [Fact]
        public void MainReportsMistakesAndOpensTheLinkedFileThroughTheReader()
        {
            // The program reads its product data beside itself: a copy of it beside the hand-made ProductData.pdd
            string folder = ProgramRunner.NewTempDir();
            try
            {
                File.Copy(Path.Combine(ProgramRunner.BaseDir, "TELBEZO.Revit.FileLinkManager.exe"), Path.Combine(folder, "TELBEZO.Revit.FileLinkManager.exe"));
                Assembly program = Assembly.LoadFrom(Path.Combine(folder, "TELBEZO.Revit.FileLinkManager.exe"));
                // Without its product data the catch block's message box tells why
                Assert.Contains("|The following error has occured: \nFailed to load product deployment data", string.Join("\n", ProgramRunner.RunMainClosingDialogs(program)));
                File.Copy(ProgramRunner.DataFile("ProductData.pdd"), Path.Combine(folder, "ProductData.pdd"));
                File.WriteAllText(Path.Combine(folder, "Gone.filelink"), "<FileLink><FilePath>Gone.rvt</FilePath></FileLink>");

                Assert.Equal(new[] { "File Link Manager|Could not find any link files as input arguments" }, ProgramRunner.RunMainClosingDialogs(program));
                Assert.Contains("\"links.txt\" is not a valid file link", string.Join("\n", ProgramRunner.RunMainClosingDialogs(program, "links.txt")));
                Assert.Contains("\"missing.filelink\" does not exist", string.Join("\n", ProgramRunner.RunMainClosingDialogs(program, "missing.filelink")));
                Assert.Contains("The linked file \"" + Path.Combine(folder, "Gone.rvt") + "\" does not exist",
                    string.Join("\n", ProgramRunner.RunMainClosingDialogs(program, Path.Combine(folder, "Gone.filelink"))));
                // A good link reaches the file reader, whose key check refuses the program's key (a hidden string)
                Assert.Contains("Parameter name: 76", string.Join("\n", ProgramRunner.RunMainClosingDialogs(program, ProgramRunner.DataFile("Sample.filelink"))));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
