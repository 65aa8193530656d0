using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using Autodesk.Revit.DB;
using Newtonsoft.Json.Linq;
using Xunit;

namespace TELBEZO.Tests.BIMAutomation
{
    [Collection("BIMAutomation")]
    public class ElementsTests
    {
        private readonly ApiHost _api;

        public ElementsTests(ApiHost api) { _api = api; }

        [Fact]
        public void ElementsAreReadWithTheirTypeFamilyAndParameters()
        {
            _api.Open("Project.json");

            JToken door = _api.Get("elements/40");
            Assert.Equal("Doors", (string)door["category"]["name"]);
            Assert.Equal(5.0, (double)door["location"]["x"]);
            Assert.Equal(2.1, (double)door["boundingBoxXYZ"]["max"]["z"]);
            Assert.Equal("900 x 2100", (string)door["type"]["name"]);
            Assert.Equal("Door-Single", (string)door["type"]["family"]["name"]);
            Assert.Contains(door["parameters"], p => (string)p["name"] == "Comments" && (string)p["valueAsString"] == "Entrance");

            JToken doors = _api.Get("elements?categoryId=-2000023&includeType=false");
            Assert.Equal(JTokenType.Null, doors.Single(d => (long)d["id"] == 40)["type"].Type);
            Assert.DoesNotContain(doors, d => (long)d["id"] == 31 || (long)d["id"] == 32);

            Assert.Equal(HttpStatusCode.BadRequest, _api.Call(HttpMethod.Get, "elements").Status);
            Assert.Equal(HttpStatusCode.BadRequest, _api.Call(HttpMethod.Get, "elements?categoryId=doors").Status);
            var missing = _api.Call(HttpMethod.Get, "elements/999");
            Assert.Equal(HttpStatusCode.NotFound, missing.Status);
            Assert.Equal("Element not found with id: `999`", (string)missing.Body["message"]);
        }

        [Fact]
        public void ParametersTypesAndElementsAreChanged()
        {
            Document project = _api.Open("Project.json");

            Assert.True((bool)_api.Put("elements/40/parameters/-1010106", new { value = "Rear" }));
            Assert.True((bool)_api.Put("elements/40/parameters/9001", new { value = "0.9", setAsDouble = true }));
            Assert.Equal(HttpStatusCode.NotFound, _api.Call(HttpMethod.Put, "elements/40/parameters/9001", new { value = "high", setAsDouble = true }).Status);
            _api.Put("elements/40/type", new { typeId = 32 });

            Element door = project.GetElement(new ElementId(40));
            Assert.Equal("Rear", door.LookupParameter("Comments").AsString());
            Assert.Equal(0.9, door.LookupParameter("Sill Height").AsDouble());
            Assert.Equal(new ElementId(32), door.GetTypeId());

            // A dot-decimal number means the same on a host whose decimal separator is a comma.
            CultureInfo culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try { _api.Put("elements/40/parameters/9001", new { value = "1.5", setAsDouble = true }); }
            finally { CultureInfo.CurrentCulture = culture; }
            Assert.Equal(1.5, door.LookupParameter("Sill Height").AsDouble());

            _api.Delete("elements/40");
            Assert.Equal(HttpStatusCode.NotFound, _api.Call(HttpMethod.Get, "elements/40").Status);
        }

        [Fact]
        public void ElementsAreCopiedIntoAnotherOpenProject()
        {
            Document target = _api.Revit.Application.OpenDocumentFile(System.IO.Path.Combine(_api.Folder, "Target.json"));
            Document project = _api.Open("Project.json");

            // The target's material of that name takes the source's looks, and a copy of its appearance asset under a free name.
            Assert.Equal(2, (long)_api.Post("elements/copy", new { elementId = 60, targetProject = target.PathName })["id"]);
            var concrete = (Material)target.GetElement(new ElementId(2));
            Assert.Equal(190, concrete.Color.Red);
            var asset = (AppearanceAssetElement)target.GetElement(concrete.AppearanceAssetId);
            Assert.Equal("Concrete-1", asset.Name);
            Assert.Equal("smooth", asset.GetRenderingAsset().Properties["finish"]);
            // Its fill pattern is the target's pattern of that name.
            Assert.Equal(new ElementId(4), concrete.CutForegroundPatternId);

            // A sheet comes with its drafting view, the view's detail line and a viewport of the target's type of that name.
            long sheetId = (long)_api.Post("elements/copy", new { elementId = 20, targetProject = "Annex" })["id"];
            var viewport = target.Elements.OfType<Viewport>().Single(v => v.SheetId.Value == sheetId);
            var view = (View)target.GetElement(viewport.ViewId);
            Assert.Equal(new[] { "Detail A", "A101" }, new[] { view.Name, ((ViewSheet)target.GetElement(new ElementId(sheetId))).SheetNumber });
            Assert.Equal(new ElementId(1), viewport.GetTypeId());
            Assert.True(viewport.GetBoxCenter().IsAlmostEqualTo(new XYZ(1, 1, 0)));
            Assert.Single(target.Elements.OfType<DetailCurve>(), c => c.OwnerViewId == view.Id);
            Assert.Equal(new ElementId(22), project.Elements.OfType<Viewport>().Single().Id);

            Assert.Equal(HttpStatusCode.NotFound, _api.Call(HttpMethod.Post, "elements/copy", new { elementId = 60, targetProject = "Nowhere" }).Status);
        }
    }
}
