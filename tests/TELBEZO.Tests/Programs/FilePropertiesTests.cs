using System.Collections.Generic;
using System.Reflection;
using Xunit;

namespace TELBEZO.Tests.Programs
{
    public class FilePropertiesTests
    {
        [Fact]
        public void MainReportsMistakesAndTheReadersAuthorizationRefusal()
        {
            Assembly program = Assembly.LoadFrom(System.IO.Path.Combine(ProgramRunner.BaseDir, "TELBEZO.Revit.FileProperties.exe"));

            Assert.Contains("|Could not find any Revit files as input arguments", string.Join("\n", ProgramRunner.RunMainClosingDialogs(program)));
            Assert.Contains("|Unsupported file extension: model.txt", string.Join("\n", ProgramRunner.RunMainClosingDialogs(program, "model.txt")));
            Assert.Contains("|File does not exist: missing.rvt", string.Join("\n", ProgramRunner.RunMainClosingDialogs(program, "missing.rvt")));
            // The key FileProperties hands the reader is a placeholder, so a good file ends in the refusal
            List<string> dialogs = ProgramRunner.RunMainClosingDialogs(program, ProgramRunner.DataFile("Sample.rvt"));
            Assert.Contains("Parameter name: 76", string.Join("\n", dialogs));
        }
    }
}
