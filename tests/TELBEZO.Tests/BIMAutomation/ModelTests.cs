using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using Autodesk.Revit.DB;
using Newtonsoft.Json.Linq;
using Xunit;

namespace TELBEZO.Tests.BIMAutomation
{
    /// <summary>Families, levels, categories, scope boxes and links of the active project through the API.</summary>
    [Collection("BIMAutomation")]
    public class ModelTests
    {
        private readonly ApiHost _api;

        public ModelTests(ApiHost api) { _api = api; }

        [Fact]
        public void FamiliesAreListedLoadedAndDeleted()
        {
            Document project = _api.Open("Project.json");
            string window = Path.Combine(_api.Folder, "Window.rfa");

            JToken doors = _api.Get("families?categoryId=-2000023&includeParameters=false");
            Assert.Equal(new[] { "900 x 2100", "1000 x 2100" }, doors.Single()["types"].Select(t => (string)t["name"]));
            Assert.Empty(_api.Get("families?categoryId=-2000014"));
            Assert.Equal(HttpStatusCode.NotFound, _api.Call(HttpMethod.Get, "families?categoryId=123").Status);

            Assert.Equal(new[] { "600" }, _api.Post("families/load-types", new { filePath = window, typeNames = new[] { "600" } })["types"].Select(t => (string)t["name"]));
            Assert.Equal(new[] { "600", "900" }, _api.Post("families/load-types", new { filePath = window, typeNames = new[] { "600", "900" } })["types"].Select(t => (string)t["name"]));
            Assert.Equal(HttpStatusCode.InternalServerError, _api.Call(HttpMethod.Post, "families/load", new { filePath = window }).Status);

            _api.Delete("families/30");
            Assert.DoesNotContain(project.Elements, e => e.Name == "Door-Single");
            Assert.Equal("Window", (string)_api.Get("families").Single()["name"]);

            _api.Open("Project.json");
            Assert.Equal(2, _api.Post("families/load", new { filePath = window })["types"].Count());
        }

        [Fact]
        public void LevelsAreCreatedRenamedRaisedAndDeleted()
        {
            Document project = _api.Open("Project.json");

            long id = (long)_api.Post("levels", new { name = "Level 2", elevation = 12.0 })["id"];
            var created = _api.Call(HttpMethod.Post, "levels", new { name = "Level 1", elevation = 20.0 });
            Assert.Equal(HttpStatusCode.InternalServerError, created.Status);
            Assert.Equal("Level named `Level 1` already exists.", (string)created.Body["message"]);

            _api.Put("levels/" + id, new { name = "Roof", elevation = "15.5" });
            var level = (Level)project.GetElement(new ElementId(id));
            Assert.Equal(("Roof", 15.5), (level.Name, level.Elevation));
            Assert.Equal(HttpStatusCode.InternalServerError, _api.Call(HttpMethod.Put, "levels/" + id, new { elevation = "high" }).Status);
            Assert.Equal(15.5, level.Elevation);
            Assert.Equal(new[] { "Level 1", "Roof" }, _api.Get("levels").Select(l => (string)l["name"]));

            _api.Delete("levels/" + id);
            Assert.Single(project.Elements.OfType<Level>());
        }

        [Fact]
        public void CategoriesScopeBoxesAndLinksAreRead()
        {
            Document project = _api.Open("Project.json");

            Assert.Contains(_api.Get("revit-categories"), c => (string)c["name"] == "Doors" && (long)c["id"] == -2000023);

            Assert.Equal(20.0, (double)_api.Get("scope-boxes").Single()["max"]["x"]);
            _api.Post("scope-boxes/50/copy", new { translation = new { x = 30, y = 0, z = 0 } });
            Assert.Equal(new[] { 0.0, 30.0 }, _api.Get("scope-boxes").Select(b => (double)b["min"]["x"]));
            Assert.Equal(HttpStatusCode.BadRequest, _api.Call(HttpMethod.Post, "scope-boxes/50/copy").Status);
            _api.Delete("scope-boxes/50");
            Assert.Single(_api.Get("scope-boxes"));

            JToken link = _api.Get("revit-links").Single();
            Assert.Equal(("NotFound", "Absolute", "Attachment"), ((string)link["linkedFileStatus"], (string)link["pathType"], (string)link["attachmentType"]));
            Assert.True((bool)link["locallyLoaded"]);
            _api.Post("revit-links/70/reload");
            Assert.Equal("NotFound", (string)_api.Get("revit-links").Single()["linkedFileStatus"]);
            string structure = Path.Combine(_api.Folder, "Structure.json");
            Assert.Equal("LinkLoaded", (string)_api.Post("revit-links/70/load-from", new { path = structure })["result"]);
            link = _api.Get("revit-links").Single();
            Assert.Equal(("Loaded", structure), ((string)link["linkedFileStatus"], (string)link["path"]));
            _api.Delete("revit-links/70");
            Assert.Empty(_api.Get("revit-links"));
        }
    }
}
