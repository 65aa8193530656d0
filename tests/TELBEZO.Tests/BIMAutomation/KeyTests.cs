using System.Net;
using System.Net.Http;
using Xunit;

namespace TELBEZO.Tests.BIMAutomation
{
    [Collection("BIMAutomation")]
    public class KeyTests
    {
        private readonly ApiHost _api;

        public KeyTests(ApiHost api) { _api = api; }

        [Fact]
        public void OnlyAnAccessKeyTheAccountsServiceKnowsIsLetIn()
        {
            Assert.Equal(HttpStatusCode.Unauthorized, _api.Call(HttpMethod.Get, "projects/active", query: "").Status);
            Assert.Equal(HttpStatusCode.Unauthorized, _api.Call(HttpMethod.Get, "projects/active", query: "apiKey=not-a-guid").Status);
            Assert.Equal(HttpStatusCode.Unauthorized, _api.Call(HttpMethod.Get, "projects/active", query: "apiKey=00000000-0000-0000-0000-000000000001").Status);
            Assert.Equal(HttpStatusCode.Unauthorized, _api.Call(HttpMethod.Get, "projects/active", query: "apiKey=" + ApiHost.Key + "&apiKey=" + ApiHost.Key).Status);

            Assert.Equal("Tower", (string)_api.Get("projects/active")["title"]);
        }
    }
}
