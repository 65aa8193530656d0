using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.Revit.UI;
using TELBEZO.RET.ProductStartup;
using Xunit;

namespace TELBEZO.Tests.Revit
{
    /// <summary>
    /// The suite start: Startup's own key and data checks, then the steps behind them run on the
    /// state StartTheSuite sets (product data as the program hands it on).
    /// </summary>
    [Collection("Revit")]
    public class SuiteStartTests
    {
        private static readonly string SuiteFolder = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);

        /// <summary>The key Startup's constructor asks its callers to take from ProductStartup's Common.</summary>
        private static Startup NewStartup()
        {
            Type common = typeof(Startup).Assembly.GetType("TELBEZO.RET.ProductStartup.Common");
            return new Startup((string)common.GetMethod("GetAuthorizationKey", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null));
        }

        private static object Call(Startup startup, string method, params object[] args)
        {
            try
            {
                return typeof(Startup).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(startup, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        private static void Set(Startup startup, string field, object value)
        {
            typeof(Startup).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(startup, value);
        }

        /// <summary>
        /// The suite's config file (a user file, in the suite's common files folder) holding the given lines, or
        /// none, for one test: the folders it lacks are made, and afterwards what was there is put back and the
        /// folders made are removed (each once empty: other tests may write beside them).
        /// </summary>
        private sealed class SuiteConfigFile : IDisposable
        {
            private readonly string path;
            private readonly string[] kept;
            private readonly List<string> madeFolders = new List<string>();

            internal SuiteConfigFile(string path, string[] lines)
            {
                this.path = path;
                kept = File.Exists(path) ? File.ReadAllLines(path) : null;
                for (string folder = Path.GetDirectoryName(path); !Directory.Exists(folder); folder = Path.GetDirectoryName(folder)) madeFolders.Add(folder);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                if (lines == null) File.Delete(path); else File.WriteAllLines(path, lines);
            }

            public void Dispose()
            {
                if (kept != null) File.WriteAllLines(path, kept); else File.Delete(path);
                foreach (string folder in madeFolders.Where(f => !Directory.EnumerateFileSystemEntries(f).Any())) Directory.Delete(folder);
            }
        }

        private static Startup StartedOn(UIControlledApplication revit)
        {
            Startup startup = NewStartup();
            Set(startup, "suiteFolder", SuiteFolder);
            Set(startup, "productDeploymentData", RevitTestSupport.SuiteData());
            Set(startup, "currentRevitApp", revit);
            Set(startup, "currentRevitMajorVersion", 2026);
            return startup;
        }

        [Fact]
        public void TheSuiteStartRefusesProductDataItsKeyDoesNotOpen()
        {
            RevitTestSupport.EnsureSuiteDataBesideAssemblies();
            UIControlledApplication revit = new UIControlledApplication(RevitTestSupport.OpenSession("Rooms.json"));

            Exception refused = Assert.ThrowsAny<Exception>(() => NewStartup().StartTheSuite(revit, SuiteFolder));

            Assert.Equal("The authorization key is invalid.", refused.Message);
            Assert.Empty(revit.GetRibbonTabNames().SelectMany(revit.GetRibbonPanels));
        }

        [Fact]
        public void AWrongKeyIsRefused()
        {
            Assert.ThrowsAny<Exception>(() => new Startup("not the key"));
            Assert.ThrowsAny<Exception>(() => new Startup(" "));
        }

        [Fact]
        public void WithNoVisibleButtonsNothingIsAdded()
        {
            UIControlledApplication revit = new UIControlledApplication(RevitTestSupport.OpenSession("Rooms.json"));
            Startup startup = StartedOn(revit);
            // The visible buttons are listed in the suite's config file (a user file).
            using (new SuiteConfigFile((string)Call(startup, "GetSuiteConfigPath"), null))
            {
                object[] args = { null };
                Call(startup, "CreateRibbonItems", args);

                Assert.Empty((List<string>)args[0]);
                Assert.Empty(revit.GetRibbonTabNames().SelectMany(revit.GetRibbonPanels));
            }
        }

        [Fact]
        public void TheVisibleToolsOfTheProductDataGetButtonsAndAToolMissingFromTheFolderNone()
        {
            UIControlledApplication revit = new UIControlledApplication(RevitTestSupport.OpenSession("Rooms.json"));
            Startup startup = StartedOn(revit);
            using (new SuiteConfigFile((string)Call(startup, "GetSuiteConfigPath"), new[] { "Renumbering", "missing" }))
            {
                object[] args = { null };
                Call(startup, "CreateRibbonItems", args);

                Assert.Equal(new[] { "Renumbering" }, (List<string>)args[0]);
                RibbonPanel tools = revit.GetRibbonTabNames().SelectMany(revit.GetRibbonPanels).Single(p => p.Name == "TELBEZO Tools");
                PushButton renumbering = tools.GetItems().OfType<PushButton>().Single();
                Assert.Equal(Path.Combine(SuiteFolder, "TELBEZO.RET.Renumbering.dll"), renumbering.AssemblyName);
                Assert.Equal("TELBEZO.RET.Renumbering.Command", renumbering.ClassName);
            }
        }

        [Fact]
        public void OnlyToolsThatGotAButtonStartTheirApplications()
        {
            UIControlledApplication revit = new UIControlledApplication(RevitTestSupport.OpenSession("Rooms.json"));
            Startup startup = StartedOn(revit);
            TELBEZO.RET.Renumbering.App.AppInstance = null;

            // The missing product got no button, so its application (no assembly in the folder) is not tried.
            Call(startup, "LoadApplications", new List<string> { "Renumbering" });

            Assert.NotNull(TELBEZO.RET.Renumbering.App.AppInstance);
            startup.ShutDownTheSuite();
        }
    }
}
