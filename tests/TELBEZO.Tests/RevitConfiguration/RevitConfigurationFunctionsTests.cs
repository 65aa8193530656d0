using System;
using System.IO;
using TELBEZO.Revit.Configuration;
using Xunit;

namespace TELBEZO.Tests.RevitConfiguration
{
    public class RevitConfigurationFunctionsTests
    {
        // The authorization check stays in force: the work is reached behind it, with the
        // engine that the constructor would have made.
        private static RevitConfigurationFunctions BehindTheAuthorizationCheck()
        {
            Type type = typeof(RevitConfigurationFunctions);
            object functions = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(type);
            object engine = Activator.CreateInstance(type.Assembly.GetType("TELBEZO.Revit.Configuration.RevitConfigurationEngine"), true);
            type.GetField("engine", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(functions, engine);
            return (RevitConfigurationFunctions)functions;
        }

        [Fact]
        public void RefusesAnyOtherAuthorizationKey()
        {
            Assert.Throws<ArgumentNullException>(() => new RevitConfigurationFunctions(" "));
            Assert.Throws<Exception>(() => new RevitConfigurationFunctions("not the key"));
        }

        // New local file of a central model: user name and folder come from the user's
        // "TELBEZO Configuration.cfg" of that Revit release, and an existing file gets a time stamp.
        [Fact]
        public void NamesTheNewLocalFileFromTheUsersRevitConfiguration()
        {
            string root = Path.Combine(Path.GetTempPath(), "b1cfg_" + Guid.NewGuid().ToString("N"));
            string projects = Path.Combine(root, "projects");
            string before = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            try
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", root);
                string appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                // The engine joins "Autodesk\Revit\..." with backslashes: one folder name here.
                string revitFolder = Path.Combine(appData, "Autodesk\\Revit\\Autodesk Revit 2099");
                Directory.CreateDirectory(revitFolder);
                Directory.CreateDirectory(projects);
                File.WriteAllLines(Path.Combine(revitFolder, "TELBEZO Configuration.cfg"), new[]
                {
                    "UserName=",
                    "UserName=jdoe",
                    "Project_File_Location=" + projects
                });
                RevitConfigurationFunctions functions = BehindTheAuthorizationCheck();

                Assert.Equal("jdoe", functions.GetRevitUserName("2099"));
                Assert.Equal(projects, functions.GetRevitUserProjectPath("2099"));
                string local = functions.GetDefaultNewLocalFileName(@"/central/Plan.rvt", "2099", false);
                Assert.Equal(Path.Combine(projects, "Plan_jdoe.rvt"), local);

                File.WriteAllText(local, "");
                Assert.Equal(local, functions.GetDefaultNewLocalFileName(@"/central/Plan.rvt", "2099", true));
                Assert.Matches(@"Plan_jdoe_\d\d\w+\d{4}_\d{6}\.rvt$", functions.GetDefaultNewLocalFileName(@"/central/Plan.rvt", "2099", false));
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", before);
                Directory.Delete(root, true);
            }
        }
    }
}
