using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace TELBEZO.Tests.RevitHost
{
    /// <summary>
    /// The Revit host started as the README starts it, from its own build folder, on an add-in's .addin manifest (the
    /// sample manifests, beside the assemblies).
    /// </summary>
    [Collection("Revit")]
    public class RevitHostTests
    {
        private static readonly string Folder = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>monoOptions: MONO_ENV_OPTIONS for the host (--trace=E:all writes each exception thrown, with its stack).</summary>
        internal static (int ExitCode, string Text) Host(string manifest, string command, string document = null, string monoOptions = null)
        {
            document = document ?? Path.Combine(Folder, "Data", "Revit", "Rooms.json");
            var start = new ProcessStartInfo("mono", $"\"{Path.GetFullPath(Path.Combine(Folder, "../../../../stubs/RevitHost/bin/Debug/RevitHost.exe"))}\" \"{document}\" \"{manifest}\" {command}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            if (monoOptions != null)
                start.EnvironmentVariables["MONO_ENV_OPTIONS"] = monoOptions;
            using (var host = Process.Start(start))
            {
                var read = host.StandardOutput.ReadToEndAsync();
                if (!host.WaitForExit(120000))
                    host.Kill();
                return (host.ExitCode, read.Result);
            }
        }

        [Fact]
        public void AManifestStartsItsApplicationsRunsTheNamedCommandAndShutsThemDown()
        {
            var (exitCode, text) = Host(Path.Combine(Folder, "ProjectActivityLogger.addin"), "Journal");

            Assert.Equal(0, exitCode);
            Assert.Contains("OnStartup TELBEZO.RET.ProjectActivityLogger.App: Succeeded", text);
            Assert.Contains("Running Journal: TELBEZO.RET.ProjectActivityLogger.JournalCommand", text);
            Assert.Contains("Command result: Succeeded", text);
            Assert.Contains("OnShutdown TELBEZO.RET.ProjectActivityLogger.App: Succeeded", text);
        }

        [Fact]
        public void AClassTheAssemblyDoesNotHoldIsNamedAndNothingStarts()
        {
            string assembly = Path.Combine(Folder, "TELBEZO.RET.ProjectActivityLogger.dll");
            string manifest = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".addin");
            File.WriteAllText(manifest, "<RevitAddIns><AddIn Type=\"Application\"><Assembly>" + assembly +
                "</Assembly><FullClassName>TELBEZO.RET.ProjectActivityLogger.Missing</FullClassName></AddIn></RevitAddIns>");
            try
            {
                var (exitCode, text) = Host(manifest, "Journal");

                Assert.Equal(1, exitCode);
                Assert.Contains(assembly + " holds no IExternalApplication TELBEZO.RET.ProjectActivityLogger.Missing", text);
                Assert.DoesNotContain("Exception", text);
                Assert.DoesNotContain("OnStartup", text);
            }
            finally
            {
                File.Delete(manifest);
            }
        }

        [Fact]
        public void FamilyLoadersCommandStopsAtTheFileOpenersKey()
        {
            var (exitCode, text) = Host(Path.Combine(Folder, "FamilyLoader.addin"), "FamilyLoader");

            Assert.Equal(1, exitCode);
            Assert.Contains("[Window] RET Family Loader", text);
            Assert.Contains("Command result: Failed (6212)", text);
        }
    }
}
