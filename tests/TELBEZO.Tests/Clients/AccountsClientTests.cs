using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using TELBEZO.Accounts.Api.Client;
using TELBEZO.Accounts.Shared;
using TELBEZO.Accounts.Shared.Exceptions;
using TELBEZO.Accounts.Shared.Requests;
using TELBEZO.Stubs.Services;
using Xunit;

namespace TELBEZO.Tests.Clients
{
    public class AccountsClientTests
    {
        private static readonly Guid Org = new Guid("8d5e0f4e-2222-4a4a-9c9c-000000000002");
        private static readonly Guid Ada = new Guid("8d5e0f4e-1111-4a4a-9c9c-000000000001");
        private static readonly Guid Bob = new Guid("8d5e0f4e-1111-4a4a-9c9c-000000000004");
        private static readonly Guid Admin = new Guid("8d5e0f4e-5555-4a4a-9c9c-000000000005");

        private static AccountsService StartService() => (AccountsService)new AccountsService(JObject.FromObject(new
        {
            users = new[]
            {
                new { Id = Ada, Email = "ada@example.com", DisplayName = "Ada", OrganizationId = Org, RoleIds = new[] { Admin } },
                new { Id = Bob, Email = "bob@example.com", DisplayName = "Bob", OrganizationId = Org, RoleIds = new Guid[0] }
            },
            roles = new[] { new { Id = Admin, Name = "Admin" } },
            organizations = new[] { new { Id = Org, Name = "Example Org", Type = 1, Domains = new[] { "example.com" } } },
            organizationTypes = new[] { new { Value = 1, Name = "Engineering" } }
        })).Start();

        private static async Task WithClient(Func<AccountsClient, AccountsService, Task> test, string token = "token-1")
        {
            using (var service = StartService())
            {
                // The client setting that points it at this machine.
                Environment.SetEnvironmentVariable("TELBEZO_ACCOUNTS_API_URL", service.Url + "api/");
                try
                {
                    await test(new AccountsClient(token, AccountsEnvironment.PRODUCTION), service);
                }
                finally
                {
                    Environment.SetEnvironmentVariable("TELBEZO_ACCOUNTS_API_URL", null);
                }
            }
        }

        [Fact]
        public Task AGroupIsCreatedAndFilledWithUsersFoundByEmail() => WithClient(async (client, service) =>
        {
            var ada = await client.Users.GetByEmailAsync("ada@example.com");
            var bob = await client.Users.GetByEmailAsync("BOB@example.com");
            var group = await client.Groups.CreateAsync(Org, new CreateGroupRequest { Name = "Surveyors" });

            await client.Groups.AddMembersAsync(group.Id, new[] { ada.Id, bob.Id });
            await client.Groups.RemoveMembersAsync(group.Id, new[] { bob.Id });

            Assert.Equal("Surveyors", (await client.Groups.GetByIdAsync(group.Id)).Name);
            Assert.Equal(new[] { Ada }, (await client.Groups.GetMemberIdsAsync(group.Id)).ToArray());
            var adaGroups = await client.Users.GetGroupMembershipAsync(Ada);
            Assert.Equal(1, adaGroups.TotalItems);
            Assert.Equal(group.Id, adaGroups.Items.Single().Id);
            var users = await client.Users.GetAsync(Org, pageSize: 1);
            Assert.Equal(2, users.TotalItems);
            Assert.Single(users.Items);
        });

        [Fact]
        public Task MissingResourcesAreNullAndServiceErrorsRaiseAccountsExceptions() => WithClient(async (client, service) =>
        {
            Assert.Null(await client.Users.GetByIdAsync(Guid.NewGuid()));
            Assert.Null(await client.Groups.GetMemberIdsAsync(Guid.NewGuid()));
            // Creating a group in an organization the service does not hold answers 404, which CreateAsync does not map to null.
            await Assert.ThrowsAsync<AccountsResourceNotFoundException>(() => client.Groups.CreateAsync(Guid.NewGuid(), new CreateGroupRequest { Name = "X" }));
        });

        [Fact]
        public Task ExistenceChecksSearchesAndListsAreAnsweredFromTheData() => WithClient(async (client, service) =>
        {
            // A HEAD that finds nothing has no body; the answer is false, not an exception.
            Assert.False(await client.Users.EmailExistsAsync("nobody@example.com"));
            Assert.True(await client.Users.EmailExistsAsync("ada@example.com"));
            Assert.False(await client.Groups.NameExistsAsync(Org, "Surveyors"));
            Assert.True(await client.Organizations.ExistsByNameAsync("Example Org"));
            Assert.Equal(Bob, (await client.Users.SearchAsync(Org, "bo")).Items.Single().Id);
            Assert.Equal(new[] { "Bob", "Ada" }, (await client.Users.GetAsync(Org, sortBy: "DisplayName", sortDescending: true)).Items.Select(u => u.DisplayName));
            Assert.Equal(new[] { Ada }, (await client.Users.GetByRoleAsync(Org, "Admin")).Items.Select(u => u.Id));
            Assert.Equal("Engineering", (await client.Organizations.GetTypesAsync()).Single().Name);
            Assert.Equal("example.com", (await client.Organizations.GetDomainsAsync(Org)).Items.Single().Domain);
            // Licence types are billing: none is purchased.
            Assert.Null(await client.Organizations.GetLicenseTypeAsync());
        });

        [Fact]
        public async Task TheCallersOwnCallsAnswerForTheUserTheSignInServiceSignedIn()
        {
            using (var signIn = new SignInService(new JObject { ["account"] = AuthenticationToolsTests.Account }).Start())
            using (var http = new HttpClient())
            {
                Func<Task<string>> signInOnce = async () => (string)JObject.Parse(await (await http.PostAsync(signIn.Url + "oauth/token",
                    new FormUrlEncodedContent(new Dictionary<string, string> { { "grant_type", "login" } }))).Content.ReadAsStringAsync())["access_token"];
                string token = await signInOnce();
                Assert.NotEqual(token, await signInOnce());

                await WithClient(async (client, service) =>
                {
                    var group = await client.Groups.CreateAsync(Org, new CreateGroupRequest { Name = "Surveyors" });
                    await client.Groups.AddMembersAsync(group.Id, new[] { Ada });
                    Assert.Equal("Example Org", (await client.Users.GetOrganizationAsync()).Name);
                    Assert.Equal("Admin", (await client.Users.GetRolesAsync()).Single().Name);
                    Assert.Equal(new[] { group.Id }, await client.Users.CheckMemberGroupsAsync(new CheckMemberGroupsRequest { GroupIds = new List<Guid> { group.Id, Guid.NewGuid() } }));
                    await client.Users.ImportAsync(Encoding.UTF8.GetBytes("Email,DisplayName\ncy@example.com,Cy\n"));
                    Assert.Equal(3, (await client.Users.GetAllUsersAsync(Org)).Count);
                }, token);
            }
        }

        [Fact]
        public async Task ARequestWithoutATokenIsRefused()
        {
            using (var service = StartService())
            {
                var users = new UserClient(new HttpClient { BaseAddress = new Uri(service.Url + "api/") }, null);

                await Assert.ThrowsAsync<AccountsPermissionException>(() => users.GetByIdAsync(Ada));
            }
        }

        /// <summary>
        /// The accounts service while it is down: every call is answered 503.
        /// </summary>
        private class Unavailable : ServiceHost
        {
            protected override ServiceReply Handle(ServiceRequest request) => ServiceReply.Error(503, "The service is down for maintenance.");
        }

        [Fact]
        public async Task AFailureStatusWithoutItsOwnMappingIsAnErrorNotAnEmptyAnswer()
        {
            using (var service = new Unavailable().Start())
            {
                var users = new UserClient(new HttpClient { BaseAddress = new Uri(service.Url + "api/") }, null);

                var error = await Assert.ThrowsAsync<AccountsException>(() => users.GetByIdAsync(Ada));
                Assert.Equal("The service is down for maintenance.", error.Message);
                await Assert.ThrowsAsync<AccountsException>(() => users.EmailExistsAsync("ada@example.com"));
            }
        }
    }
}
