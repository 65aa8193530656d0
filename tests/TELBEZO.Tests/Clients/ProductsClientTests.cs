using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using TELBEZO.Authentication;
using TELBEZO.Authentication.Data;
using TELBEZO.Authentication.Enumerations;
using TELBEZO.Client.Shared;
using TELBEZO.Products.Client;
using TELBEZO.Stubs.Services;
using Xunit;

namespace TELBEZO.Tests.Clients
{
    public class ProductsClientTests
    {
        private static readonly Guid Product = new Guid("0b7f3c1e-5555-4a4a-9c9c-000000000005");

        /// <summary>
        /// A signed-in user for the client (the sign-in itself needs a WPF window).
        /// </summary>
        private class SignedIn : IAuthenticationTools
        {
            public Task<AuthenticationResult> SignInAsync(AuthenticationMethod method) =>
                Task.FromResult(new AuthenticationResult(true, false, new User(Guid.NewGuid(), "ada@example.com", "Ada", Guid.NewGuid(), "Org", default(Accounts.Shared.Models.OrganizationType), new string[0], new Guid[0], "token-1")));
            public Task<bool> SignOutAsync() => throw new NotSupportedException();
            public Task<User> GetCurrentlySignedInUserAsync() => throw new NotSupportedException();
            public Task<User> GetCurrentlySignedInUserWithRefreshedTokenAsync() => throw new NotSupportedException();
            public Task<HttpRequestMessage> GetHttpRequestAuthenticatedForTELBEZOSoftwareServicesAsync(string uri, AuthenticationMethod authMethod, HttpMethod httpMethod) => throw new NotSupportedException();
            public Task<HttpClient> GetHttpClientAuthenticatedForTELBEZOSoftwareServicesAsync(string uri, AuthenticationMethod authMethod) => throw new NotSupportedException();
            public Task<HttpClient> GetHttpClientAuthenticatedForTELBEZOSoftwareServicesAsync(string uri, AuthenticationMethod authMethod, string proxyAddress, int proxyPortNumber, string userName = null, string password = null) => throw new NotSupportedException();
        }

        [Fact]
        public async Task TheLatestPublishedVersionIsReturnedAndAnUnknownProductIsAnError()
        {
            var data = JObject.FromObject(new
            {
                versions = new object[]
                {
                    new { Id = Guid.NewGuid(), ProductId = Product, Name = "2.9.0", PublishedUTC = new DateTime(2020, 1, 1) },
                    new { Id = Guid.NewGuid(), ProductId = Product, Name = "2.10.0", PublishedUTC = new DateTime(2021, 1, 1) },
                    new { Id = Guid.NewGuid(), ProductId = Product, Name = "3.0.0", PublishedUTC = new DateTime(2022, 1, 1), Hidden = true }
                },
                access = new { MinimumVersionRequired = "1.4.0" }
            });
            using (var service = new ProductsService(data).Start())
            {
                Environment.SetEnvironmentVariable("TELBEZO_PRODUCTS_API_URL", service.Url);
                try
                {
                    var client = new ProductsClient(new SignedIn(), TelbezoEnvironment.Production);

                    Assert.Equal("2.10.0", (await client.ProductVersions.GetLatestAsync(Product)).Name);
                    Assert.Equal(new Version(2, 10, 0), (await client.ProductVersions.GetProductsLatestTELBEZOAccessDataAsync()).Single().LatestVersionAvailable);
                    Assert.Equal("1.4.0", (await client.Metadata.GetTELBEZOAccessMinVersionRequirementsAsync()).MinimumVersionRequired);
                    var error = await Assert.ThrowsAsync<Exception>(() => client.ProductVersions.GetLatestAsync(Guid.NewGuid()));
                    Assert.Equal("No version of this product.", error.Message);
                }
                finally
                {
                    Environment.SetEnvironmentVariable("TELBEZO_PRODUCTS_API_URL", null);
                }
            }
        }

        /// <summary>
        /// The products service while it is down: every call is answered 503.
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
                Environment.SetEnvironmentVariable("TELBEZO_PRODUCTS_API_URL", service.Url);
                try
                {
                    var client = new ProductsClient(new SignedIn(), TelbezoEnvironment.Production);

                    var error = await Assert.ThrowsAsync<Exception>(() => client.ProductVersions.GetLatestAsync(Product));
                    Assert.Equal("The service is down for maintenance.", error.Message);
                }
                finally
                {
                    Environment.SetEnvironmentVariable("TELBEZO_PRODUCTS_API_URL", null);
                }
            }
        }
    }
}
