using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace TELBEZO.Tests.Programs
{
    public class FileLinkManagerTests
    {
        [Fact]
        public void MainFailsOnTheCaptionWhileProductDataIsUnset()
        {
            Assembly program = Assembly.LoadFrom(Path.Combine(ProgramRunner.BaseDir, "TELBEZO.Revit.FileLinkManager.exe"));

            // Every message box takes its caption from Common.ProductData, which nothing sets
            Assert.Throws<NullReferenceException>(() => ProgramRunner.RunMainClosingDialogs(program));
            Assert.Throws<NullReferenceException>(() => ProgramRunner.RunMainClosingDialogs(program, "links.txt"));
        }
    }
}
