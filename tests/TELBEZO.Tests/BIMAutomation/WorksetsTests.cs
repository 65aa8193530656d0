using System.Linq;
using System.Net;
using System.Net.Http;
using Autodesk.Revit.DB;
using Xunit;

namespace TELBEZO.Tests.BIMAutomation
{
    [Collection("BIMAutomation")]
    public class WorksetsTests
    {
        private readonly ApiHost _api;

        public WorksetsTests(ApiHost api) { _api = api; }

        [Fact]
        public void UserWorksetsAreMadeRenamedHiddenAndActivated()
        {
            Document project = _api.Open("Project.json");

            Assert.Equal(new[] { "Shared Levels and Grids", "Architecture" }, _api.Get("worksets").Select(w => (string)w["name"]));
            Assert.Equal(4, (long)_api.Post("worksets", new { name = "Facade" })["id"]);
            Assert.Equal(HttpStatusCode.InternalServerError, _api.Call(HttpMethod.Post, "worksets", new { name = "facade" }).Status);

            _api.Put("worksets/2", new { name = "Interiors", isVisible = false });
            Workset interiors = project.GetWorksetTable().GetWorkset(new WorksetId(2));
            Assert.Equal(("Interiors", false), (interiors.Name, interiors.IsVisibleByDefault));
            var clash = _api.Call(HttpMethod.Put, "worksets/2", new { name = "Shared Levels and Grids", isVisible = true });
            Assert.Equal("The workset name must be unique.", (string)clash.Body["message"]);
            Assert.Equal(HttpStatusCode.NotFound, _api.Call(HttpMethod.Put, "worksets/3", new { name = "Sheets", isVisible = true }).Status);

            _api.Put("worksets/2/activate");
            Assert.Equal(new WorksetId(2), project.GetWorksetTable().GetActiveWorksetId());

            _api.Open("Structure.json");
            Assert.Equal("The active project is not workshared.", (string)_api.Call(HttpMethod.Get, "worksets").Body["message"]);
        }
    }
}
