using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace TELBEZO.Tests.Programs
{
    public class LorreViaTests : IDisposable
    {
        // No digits in the folder's name: the validator reads the years (20xx) that a path names.
        private readonly string _dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(),
            "lorrevia_" + string.Concat(Guid.NewGuid().ToString("N").Select(c => (char)('g' + c % 16))))).FullName;
        private string Exe => Path.Combine(ProgramRunner.BaseDir, "LorreVia.exe");
        private string Log => Path.Combine(_dir, "log.txt");
        private string AddinFile => Path.Combine(_dir, "cfg", "Autodesk", "Revit", "Addins", "2025", "X.addin");
        private string PackageContents => Path.Combine(_dir, "cfg", "Autodesk", "ApplicationPlugins", "Y.bundle", "PackageContents.xml");

        public LorreViaTests()
        {
            // Per-user Revit add-ins and AutoCAD bundles (ApplicationData is XDG_CONFIG_HOME under Mono)
            foreach (string year in new[] { "2024", "2025" })
            {
                Directory.CreateDirectory(Path.Combine(_dir, "app", year));
                File.WriteAllText(Path.Combine(_dir, "app", year, "X.dll"), "");
            }
            Directory.CreateDirectory(Path.GetDirectoryName(AddinFile));
            File.WriteAllText(AddinFile, "<RevitAddIns><AddIn Type=\"Application\"><Assembly>" + Path.Combine(_dir, "app", "2024", "X.dll")
                + "</Assembly></AddIn><AddIn Type=\"Command\"><Assembly>Missing.dll</Assembly></AddIn></RevitAddIns>");
            Directory.CreateDirectory(Path.Combine(_dir, "cfg", "Autodesk", "ApplicationPlugins", "Y.bundle", "Contents", "2025"));
            File.WriteAllText(Path.Combine(_dir, "cfg", "Autodesk", "ApplicationPlugins", "Y.bundle", "Contents", "2025", "Y.dll"), "");
            File.WriteAllText(PackageContents, "<ApplicationPackage><Components><RuntimeRequirements Platform=\"AutoCAD*\" SeriesMin=\"R24.3\" SeriesMax=\"R24.3\" />"
                + "<ComponentEntry ModuleName=\"./Contents/2025/Y.dll\" /></Components></ApplicationPackage>");
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        private string Run(string arguments)
        {
            return ProgramRunner.Run(Exe, arguments, new Dictionary<string, string> { { "XDG_CONFIG_HOME", Path.Combine(_dir, "cfg") } });
        }

        [Fact]
        public void RepairsAddinsAndBundlesThatNameAnotherProductYear()
        {
            string output = Run("/v /log=" + Log);

            Assert.Contains(Path.Combine(_dir, "app", "2025", "X.dll"), File.ReadAllText(AddinFile));
            Assert.Contains("SeriesMin=\"R25.0\" SeriesMax=\"R25.0\"", File.ReadAllText(PackageContents));
            string log = File.ReadAllText(Log);
            Assert.Contains("references the missing file 'Missing.dll'", log);
            Assert.Contains("3 component(s) checked, 3 invalid, 2 fixed.", log);
            Assert.Contains("LorreVia utility ends.", output);
        }

        [Fact]
        public void PreviewAndEnvironmentChangeNothingAndSkipTheOtherProduct()
        {
            string addin = File.ReadAllText(AddinFile);
            string package = File.ReadAllText(PackageContents);

            Run("/p environment=revit /log=" + Log);

            Assert.Equal(addin, File.ReadAllText(AddinFile));
            Assert.Equal(package, File.ReadAllText(PackageContents));
            string log = File.ReadAllText(Log);
            Assert.Contains("Preview: the reference would be changed", log);
            Assert.Contains("2 component(s) checked, 2 invalid, 0 fixed.", log);
        }

        [Fact]
        public void HelpAndArgumentMistakesAreReported()
        {
            Assert.Contains("/MinVersion=YYYY", Run("/v /?"));

            string output = Run("/v /MinVersion=abc /log=relative.txt /p");

            Assert.Contains("The MinVersion value of abc is not a valid integer.  Defaulting to 2025", output);
            Assert.Contains("The override log file name 'relative.txt' is not fully qualified", output);
        }
    }
}
