using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using Autodesk.Revit.DB;
using Newtonsoft.Json.Linq;
using Xunit;

namespace TELBEZO.Tests.BIMAutomation
{
    [Collection("BIMAutomation")]
    public class ProjectsTests
    {
        private readonly ApiHost _api;

        public ProjectsTests(ApiHost api) { _api = api; }

        [Fact]
        public void ProjectsAreListedSavedAndSynchronized()
        {
            Document project = _api.Open("Project.json");

            JToken active = _api.Get("projects/active");
            Assert.Equal((project.PathName, true, false), ((string)active["localPath"], (bool)active["isWorkshared"], (bool)active["isCloudModel"]));
            Assert.Contains(_api.Get("projects"), p => (string)p["localPath"] == project.PathName);

            string copy = Path.Combine(_api.Folder, "Copy.json");
            _api.Post("projects/save-as", new { filePath = copy, saveAsNewCentral = true });
            Assert.Equal(copy, project.CentralModelPath);
            Assert.Equal(HttpStatusCode.InternalServerError, _api.Call(HttpMethod.Post, "projects/save-as", new { filePath = copy }).Status);

            _api.Post("levels", new { name = "Level 2", elevation = 3.0 });
            _api.Post("projects/sync-with-central", new { comment = "levels" });
            Assert.Contains("Level 2", File.ReadAllText(copy));
            Assert.Equal(HttpStatusCode.InternalServerError, _api.Call(HttpMethod.Post, "projects/save-as-cloud", new { modelName = "Tower" }).Status);
        }

        [Fact]
        public void ModelsAreOpenedAndSavedToTheCloud()
        {
            _api.Open("Project.json");
            Assert.Equal("Structure", (string)_api.Post("projects/open", new { filePath = Path.Combine(_api.Folder, "Structure.json") })["title"]);
            Assert.Equal(HttpStatusCode.InternalServerError,
                _api.Call(HttpMethod.Post, "projects/save-as", new { filePath = Path.Combine(_api.Folder, "Central.json"), saveAsNewCentral = true }).Status);

            Guid projectId = Guid.NewGuid();
            _api.Post("projects/save-as-cloud", new { accountId = Guid.NewGuid(), projectId, folderId = "folder", modelName = "Structure Cloud" });
            JToken cloud = _api.Get("projects/active");
            Assert.Equal((true, "US"), ((bool)cloud["isCloudModel"], (string)cloud["cloudRegion"]));
            _api.Post("projects/save");

            _api.Open("Project.json");
            JToken opened = _api.Post("projects/open-cloud", new { region = "US", projectId, modelId = (Guid)cloud["cloudProjectGuid"] });
            Assert.Equal(("Structure Cloud", true), ((string)opened["title"], (bool)opened["isCloudModel"]));
            Directory.Delete(Path.GetDirectoryName(Path.GetDirectoryName((string)cloud["localPath"])) + "/" + projectId, true);
        }
    }
}
