using System;
using System.Threading.Tasks;
using TELBEZO.Analytics.Client;
using TELBEZO.Analytics.Shared.Models;
using TELBEZO.Stubs.Services;
using Xunit;

namespace TELBEZO.Tests.Clients
{
    public class AnalyticsClientTests
    {
        private static AppAnalyticsClient NewClient(string url)
        {
            // The client setting that points it at this machine.
            Environment.SetEnvironmentVariable("TELBEZO_ANALYTICS_API_URL", url);
            try
            {
                return new AppAnalyticsClient("YOUR_AUTH_KEY", new TelbezoAppInfo(Guid.NewGuid(), "LabelGenie", "1.0"), new TelbezoProductInfo(Guid.NewGuid(), "Suite", "2024"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("TELBEZO_ANALYTICS_API_URL", null);
            }
        }

        [Fact]
        public async Task ASessionIsStartedAndEndedAtTheService()
        {
            using (var service = (AnalyticsService)new AnalyticsService().Start())
            {
                var client = NewClient(service.Url);

                await client.StartSessionAsync();
                Guid id = client.SessionId.Value;
                Assert.Equal("LabelGenie", (string)service.Sessions[id]["App"]["Name"]);
                Assert.False(string.IsNullOrEmpty((string)service.Sessions[id]["Machine"]["ComputerName"]));
                Assert.Null(service.Sessions[id]["Ended"]);

                await client.EndSessionAsync();
                Assert.NotNull(service.Sessions[id]["Ended"]);
            }
        }

        [Fact]
        public async Task AnUnreachableServiceIsIgnored()
        {
            var client = NewClient($"http://127.0.0.1:{ServiceHost.FreePort()}/");

            await client.StartSessionAsync();
            await client.EndSessionAsync();

            Assert.True(client.SessionId.HasValue);
            Assert.Throws<ArgumentException>(() => new AppAnalyticsClient("another key", new TelbezoAppInfo(Guid.Empty, "a", "1"), new TelbezoProductInfo(Guid.Empty, "p", "1")));
        }
    }
}
