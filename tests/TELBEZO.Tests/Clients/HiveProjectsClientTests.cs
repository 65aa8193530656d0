using System;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using TELBEZO.Client.Shared;
using TELBEZO.Hive.Projects.Client;
using TELBEZO.HIVE.Projects.Shared;
using TELBEZO.Stubs.Services;
using Xunit;

namespace TELBEZO.Tests.Clients
{
    public class HiveProjectsClientTests
    {
        private static readonly Guid Org = Guid.NewGuid();
        private static readonly Guid Open = Guid.NewGuid();
        private static readonly Guid Closed = Guid.NewGuid();

        [Fact]
        public async Task ProjectsAreFoundByCentralFileAndAccessIsChecked()
        {
            var data = JObject.FromObject(new
            {
                projects = new object[]
                {
                    new { ProjectId = Open, OrganizationId = Org, Name = "Bridge", Number = "P-100", Paths = new[] { @"\\server\p100\bridge.rvt" }, Tokens = new[] { "token-1" },
                        Permissions = new[] { new { UserId = Guid.NewGuid(), Permission = "Edit" } } },
                    new { ProjectId = Closed, OrganizationId = Org, Name = "Tunnel", Number = "P-200", Paths = new[] { @"\\server\p200\tunnel.rvt" }, Tokens = new string[0] }
                }
            });
            using (var service = new HiveProjectsService(data).Start())
            {
                Environment.SetEnvironmentVariable("TELBEZO_HIVE_PROJECTS_API_URL", service.Url);
                ProjectsClient client;
                try
                {
                    client = new ProjectsClient(TelbezoEnvironment.Production, "token-1");
                }
                finally
                {
                    Environment.SetEnvironmentVariable("TELBEZO_HIVE_PROJECTS_API_URL", null);
                }

                Assert.Equal(Open, await client.GetProjectIDAsync(Org, @"\\server\p100\bridge.rvt"));
                Assert.True(await client.HasAccess("P-100"));
                Assert.False(await client.HasAccess("P-200"));
                Assert.Equal(new[] { "P-100", "P-200" }, (await client.GetProjectNamesAsync(Org)).Select(p => p.Number).OrderBy(n => n).ToArray());
                Assert.Equal(@"\\server\p200\tunnel.rvt", (await client.GetProjectPathsByProjectAsync(Org, Closed)).Single().Path);
                Assert.Equal(2, (await client.GetProjectPathsAsync(Org)).Count());
                Assert.Equal(2, (await client.GetProjectsAsync(Org)).Count());
                Assert.Equal("Edit", (await client.ProjectPermissionsAsync(Open)).Single().Permission);

                // Without access only the unchecked lookup finds the project; the checked one gets the service's refusal.
                Assert.Equal(Closed, await client.GetProjectIdNoCheckAsync(Org, @"\\server\p200\tunnel.rvt"));
                var error = await Assert.ThrowsAsync<ProjectsException>(() => client.GetProjectIDAsync(Org, @"\\server\p200\tunnel.rvt"));
                Assert.Equal("No access to this project.", error.Message);
            }
        }
    }
}
