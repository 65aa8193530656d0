using System;
using System.IO;
using System.Reflection;
using Autodesk.Revit.UI;
using Newtonsoft.Json.Linq;
using TELBEZO.RET.BIMAutomation;
using TELBEZO.RET.BIMAutomation.Api;
using TELBEZO.Revit.Shared.Tasks;
using Xunit;

namespace TELBEZO.Tests.BIMAutomation
{
    [Collection("BIMAutomation")]
    public class AppTests
    {
        private readonly ApiHost _api;

        public AppTests(ApiHost api) { _api = api; }

        [Fact]
        public void StartingStopsAtTheProductDataKeyCheck()
        {
            // The add-in environment is a release build: its product data refuses the key it is given.
            var start = new UIControlledApplication(new UIApplication(new Autodesk.Revit.ApplicationServices.Application("2026")));

            Exception refused = Assert.ThrowsAny<Exception>(() => new App().OnStartup(start));

            Assert.Equal("The authorization key is invalid.", refused.Message);
            Assert.Equal(Result.Succeeded, new App().OnShutdown(start));
            // Behind it, Revit.Shared refuses the key the App hands RevitTask.
            Assert.Throws<Exception>(() => RevitTask.SetRevitContext(AuthKeys.GetSharedRevitAuthenticationKey(), _api.Revit));
        }

        [Fact]
        public void WithNobodySignedInTheApiIsNotEnabled()
        {
            var enable = typeof(App).GetMethod("ShouldEnableService", BindingFlags.NonPublic | BindingFlags.Static);

            Assert.False((bool)enable.Invoke(null, null));

            string log = File.ReadAllText(Path.Combine(_api.Folder, "BIMAutomation.log"));
            Assert.Contains("Checking if the user is logged in...", log);
            Assert.Contains("The user is not logged in.", log);
        }

        [Fact]
        public void TheRunningApiIsListedInTheInstancesFileUntilStopped()
        {
            string file = Path.Combine(_api.Folder, "TELBEZO Software", "BIM Automation", "BIM Automation API Instances.json");
            int port = new BimAutomationApiPortBuilder().Build();
            Assert.Contains(JArray.Parse(File.ReadAllText(file)), i => (int)i["Port"] == port && (string)i["RevitVersion"] == "2026");

            BIMAutomationApi.Stop(_api.AddIn, new BimAutomationApiInstancesLogger(_api.AddIn));

            Assert.DoesNotContain(JArray.Parse(File.ReadAllText(file)), i => (int)i["Port"] == port);
            new BimAutomationApiInstancesLogger(_api.AddIn).Add(new RET.BIMAutomation.Shared.BIMAutomationApi.BIMAutomationApiInstance(port, "2026"));
        }
    }
}
