using System.Linq;
using System.Net;
using System.Net.Http;
using Autodesk.Revit.DB;
using Xunit;

namespace TELBEZO.Tests.BIMAutomation
{
    [Collection("BIMAutomation")]
    public class SheetsAndViewsTests
    {
        private readonly ApiHost _api;

        public SheetsAndViewsTests(ApiHost api) { _api = api; }

        [Fact]
        public void SheetsAreMadeNumberedAndGivenViews()
        {
            Document project = _api.Open("Project.json");

            long id = (long)_api.Post("sheets", new { number = "A102", name = "Plans" })["id"];
            var taken = _api.Call(HttpMethod.Post, "sheets", new { number = "A101", name = "Again" });
            Assert.Equal(HttpStatusCode.InternalServerError, taken.Status);
            Assert.Equal(2, project.Elements.OfType<ViewSheet>().Count());

            _api.Put("sheets/" + id, new { number = "A103", name = "Level Plans" });
            Assert.Contains(_api.Get("sheets"), s => (string)s["number"] == "A103" && (string)s["name"] == "Level Plans");

            _api.Post("sheets/place-view", new { sheetId = id, viewId = 10, location = new { x = 1, y = 2, z = 0 } });
            Assert.True(project.Elements.OfType<Viewport>().Single(v => v.SheetId.Value == id).GetBoxCenter().IsAlmostEqualTo(new XYZ(1, 2, 0)));
            Assert.Equal(HttpStatusCode.InternalServerError, _api.Call(HttpMethod.Post, "sheets/place-view", new { sheetId = 20, viewId = 10, location = new { x = 0, y = 0, z = 0 } }).Status);
            Assert.Equal(HttpStatusCode.NotFound, _api.Call(HttpMethod.Post, "sheets/place-view", new { sheetId = 99, viewId = 10, location = new { x = 0, y = 0, z = 0 } }).Status);

            _api.Delete("sheets/" + id);
            Assert.Single(_api.Get("sheets"));
        }

        [Fact]
        public void PlanAnd3DViewsAreMadeRenamedAndDeleted()
        {
            Document project = _api.Open("Project.json");

            Assert.Equal(new[] { 10L, 12L }, _api.Get("views").Select(v => (long)v["id"]));
            Assert.Equal(new[] { 11L }, _api.Get("views/templates").Select(v => (long)v["id"]));

            var plan = _api.Post("views/floor-plan", new { name = "Level 1 - Furniture", levelId = 1, viewTemplateId = 11, scopeBoxId = 50 });
            Assert.Equal("Floor Plan: Level 1 - Furniture", (string)plan["title"]);
            var view = (View)project.GetElement(new ElementId((long)plan["id"]));
            Assert.Equal((11L, 50L, 1L), (view.ViewTemplateId.Value, view.ScopeBoxId.Value, view.GenLevelId.Value));

            long axo = (long)_api.Post("views/3D", new { name = "Axo" })["id"];
            Assert.Equal("ThreeD", (string)_api.Get("views").Single(v => (long)v["id"] == axo)["viewTypeName"]);
            Assert.Equal(HttpStatusCode.InternalServerError, _api.Call(HttpMethod.Post, "views/floor-plan", new { name = "Nowhere", levelId = 99 }).Status);

            _api.Put("views/" + axo, new { name = "Axonometric" });
            Assert.Equal("Axonometric", project.GetElement(new ElementId(axo)).Name);
            _api.Delete("views/" + axo);
            Assert.Null(project.GetElement(new ElementId(axo)));
        }
    }
}
