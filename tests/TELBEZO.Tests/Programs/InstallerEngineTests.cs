using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using Xunit;

namespace TELBEZO.Tests.Programs
{
    public class InstallerEngineTests : IDisposable
    {
        private readonly string _dir = ProgramRunner.NewTempDir();

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        // A plain zip archive holding one file
        private void MakeArchive(string archivePath, string entryName)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(archivePath));
            using (ZipArchive archive = ZipFile.Open(archivePath, ZipArchiveMode.Create))
            using (StreamWriter writer = new StreamWriter(archive.CreateEntry(entryName).Open()))
            {
                writer.Write("content");
            }
        }

        // ProgramFiles is empty under Mono, so the engines install below the working folder
        private string Run(string exe, params string[] arguments)
        {
            string work = Directory.CreateDirectory(Path.Combine(_dir, "work")).FullName;
            return ProgramRunner.Run(Path.Combine(ProgramRunner.BaseDir, exe), "\"" + string.Join("\" \"", arguments) + "\"",
                new Dictionary<string, string> { { "HOME", _dir } }, work);
        }

        [Fact]
        public void GartaNorDeploysTheLauncherArchiveAndLogsEachStep()
        {
            string deploy = Path.Combine(_dir, "deploy");
            MakeArchive(Path.Combine(deploy, "TELBEZODeploymentLauncher.zip"), "Launcher.txt");
            File.Copy(ProgramRunner.DataFile("ProductData.pdd"), Path.Combine(deploy, "ProductData.pdd"));

            Run("GartaNor.exe", "/d=" + deploy, "/c=User");

            Assert.True(File.Exists(Path.Combine(_dir, "work", "TELBEZO Software", "TELBEZO Deployment Launcher", "Launcher.txt")));
            string log = File.ReadAllText(Path.Combine(deploy, "Zlog.txt"));
            Assert.Contains("Zip File Missing", log);
            Assert.Contains("Deployment Launcher Upgrade Applied", log);
            Assert.Contains("Product Name          => TELBEZO BIM Manager Suite", log);
            // The licensing settings refuse the engine's key: the licence step stays closed
            Assert.Contains("because an incorrect authorization key was supplied", log);
            Assert.Contains("Run process completed", log);
        }

        [Fact]
        public void GartaNorReportsAMissingLauncherArchive()
        {
            string deploy = Directory.CreateDirectory(Path.Combine(_dir, "deploy")).FullName;

            Run("GartaNor.exe", "/d=" + deploy, "/c=User");

            Assert.Contains("Source Zip File Missing => " + Path.Combine(deploy, "TELBEZODeploymentLauncher.zip"), File.ReadAllText(Path.Combine(deploy, "Zlog.txt")));
        }

        // The argument keys and the log name are the engine's own (scrambled) texts
        private const string ProductFolderKey = "qqijkqpqoeU4EmA`Dk1N=";
        private const string SubDeploymentKey = "`poOklodjkj}yH`vK~UMZVsj=";
        private const string SilentKey = "PKLBPLILQPjhPPKLBPLILQPki@oNfl=1";
        private const string LogName = "@qn{Dr{_\\m^";

        [Fact]
        public void EvlaVexInstallsTheCpiArchiveIntoTheProductFolder()
        {
            string product = Path.Combine(_dir, "product");
            MakeArchive(Path.Combine(product, "Hcpa_64.dll"), "cpi.dat");

            Run("EvlaVex.exe", ProductFolderKey + product, SilentKey);

            Assert.True(File.Exists(Path.Combine(_dir, "work", "Contoso Labs", "PROD", "cpi.dat")));
            string log = File.ReadAllText(Path.Combine(product, LogName));
            Assert.Contains("INSTALL_MODE_SUPPORT_ALL_USERS set to TRUE", log);
            Assert.Contains("Hcpa_64.DLL files replaced", log);
        }

        [Fact]
        public void EvlaVexCopiesTheSubDeploymentFilesAndKeepsTheProductFolder()
        {
            string product = Path.Combine(_dir, "product");
            MakeArchive(Path.Combine(product, "Hcpa_64.dll"), "cpi.dat");
            File.WriteAllText(Path.Combine(product, "readme.txt"), "kept");
            Directory.CreateDirectory(Path.Combine(product, "Variant"));
            File.WriteAllText(Path.Combine(product, "Variant", "settings.txt"), "variant");

            // Not silent, for all users: no sub-deployment folder, so nothing is copied
            Run("EvlaVex.exe", ProductFolderKey + product);
            Assert.Equal("kept", File.ReadAllText(Path.Combine(product, "readme.txt")));
            Assert.False(File.Exists(Path.Combine(product, "settings.txt")));
            Run("EvlaVex.exe", ProductFolderKey + product, SubDeploymentKey + "Variant");

            Assert.Equal("variant", File.ReadAllText(Path.Combine(product, "settings.txt")));
            Assert.Equal("kept", File.ReadAllText(Path.Combine(product, "readme.txt")));
            Assert.Contains("After Updating any resource files", File.ReadAllText(Path.Combine(product, LogName)));
        }

        [Fact]
        public void EvlaVexFinishesWithoutVersionArgumentsInABackslashedProductFolder()
        {
            // A Windows-shaped folder name: it holds a backslash, as every Windows product folder does
            string product = Directory.CreateDirectory(Path.Combine(_dir, @"TELBEZO\product")).FullName;

            Run("EvlaVex.exe", ProductFolderKey + product);

            Assert.Contains("After Updating any resource files", File.ReadAllText(Path.Combine(product, LogName)));
        }

        [Fact]
        public void EvlaVexReportsAMissingCpiArchive()
        {
            string product = Directory.CreateDirectory(Path.Combine(_dir, "product")).FullName;

            Run("EvlaVex.exe", ProductFolderKey + product, SilentKey);

            Assert.Contains("Hcpa_64.dll does not exist at: " + Path.Combine(product, "Hcpa_64.dll"), File.ReadAllText(Path.Combine(product, LogName)));
        }
    }
}
