using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using TELBEZO.ProjectSnapshotServiceClient.ProjectSnapshotService;
using TELBEZO.Util.LoggingTools;
using Xunit;
using SnapshotClient = TELBEZO.ProjectSnapshotServiceClient.ProjectSnapshotServiceClient;

namespace TELBEZO.Tests.Dashboard
{
    public class ProjectSnapshotServiceClientTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "snapsvc_" + Guid.NewGuid().ToString("N"));
        private readonly ServiceHost _host;
        private readonly string _address;

        public ProjectSnapshotServiceClientTests()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _host = TELBEZO.Stubs.ProjectSnapshotService.Program.Start(port, _dir, "key");
            _address = string.Format("http://127.0.0.1:{0}/ProjectSnapshotService", port);
        }

        public void Dispose()
        {
            try { _host.Close(); } catch { _host.Abort(); }
            if (Directory.Exists(_dir)) Directory.Delete(_dir, true);
        }

        private static string[] Errors(EventLoggingDS log)
        {
            return log.FindEventRowsBySeverity(SeverityLevel.Error).Select(e => e.Message.Replace("\n"," ")).ToArray();
        }

        [Fact]
        public async System.Threading.Tasks.Task ClientSavesSettingsAndSnapshotThroughTheService()
        {
            SnapshotClient client = new SnapshotClient("key", _address, null, 10, 30, 30, 10);
            Assert.Equal(1, client.GetServiceVersion());
            Assert.Equal(_address, client.ServiceAddressUsed);

            string store = Path.Combine(_dir, "store");
            EventLoggingDS saved = client.SaveServiceSettings(new ProjectSnapshotServiceSettings
            {
                SettingsVersion = 2, LogFolder = _dir, DeleteLogFilesOlderThanDays = 7, MSSQLDatabaseConnectionString = store
            });
            Assert.True(Errors(saved).Length == 0, string.Join(" | ", Errors(saved)));

            ProjectSnapshotServiceSettings read;
            EventLoggingDS got = client.GetServiceSettings(out read);
            Assert.True(Errors(got).Length == 0, string.Join(" | ", Errors(got)));
            Assert.Equal(store, read.MSSQLDatabaseConnectionString);
            Assert.Equal(7, read.DeleteLogFilesOlderThanDays);

            EventLoggingDS valid = client.ValidateDatabaseConnection();
            Assert.True(Errors(valid).Length == 0, string.Join(" | ", Errors(valid)));
            Assert.Contains(valid.Event, e => e.Message.Contains(store));

            EventLoggingDS save = await client.SaveSnapshotDataToSQLServerAsync(new SaveProjectDataParameters { DashboardDSJSON = "{\"ProjectFamily\":[]}" });
            Assert.True(Errors(save).Length == 0, string.Join(" | ", Errors(save)));
            string file = Directory.GetFiles(store, "*.json").Single();
            Assert.Equal("{\"ProjectFamily\":[]}", File.ReadAllText(file));
        }

        [Fact]
        public async System.Threading.Tasks.Task SnapshotWithoutDataIsRefusedBeforeTheServiceIsCalled()
        {
            SnapshotClient client = new SnapshotClient("key", _address, null, 10, 30, 30, 10);
            EventLoggingDS log = await client.SaveSnapshotDataToSQLServerAsync(new SaveProjectDataParameters());
            Assert.Equal(1, log.GetEventCount(SeverityLevel.Error));
            Assert.False(Directory.Exists(Path.Combine(_dir, "Snapshots")));
        }

        [Fact]
        public async System.Threading.Tasks.Task TheClientSendsItsKeyAndTheServiceRefusesAnother()
        {
            SnapshotClient client = new SnapshotClient("another key", _address, null, 10, 30, 30, 10);
            EventLoggingDS log = await client.SaveSnapshotDataToSQLServerAsync(new SaveProjectDataParameters { DashboardDSJSON = "{}" });
            Assert.Equal(new[] { "The authorization key was refused." }, Errors(log));
            Assert.Equal("SaveSnapshotDataToSQLServerAsync", log.Event.First().Source);
        }

        [Fact]
        public void ClientWithNeitherAddressNorComputerNameIsRefused()
        {
            Exception ex = Assert.Throws<Exception>(() => new SnapshotClient("key", " ", null, 10, 30, 30, 10));
            Assert.Contains("were not provided", ex.Message);
        }
    }
}
