using System;
using System.Collections.Generic;
using System.Linq;
using PalService;
using TELBEZO.PAL.Models;
using TELBEZO.PAL.WebAPIClient;
using Xunit;

namespace TELBEZO.Tests.Pal
{
    public class PalWebClientTests : IDisposable
    {
        private const string CompanyGuid = "enc-company-guid";
        private readonly PalServer _server;
        private readonly PAL_API_Proxy _proxy;

        public PalWebClientTests()
        {
            _server = new PalServer(CompanyGuid, "Telbezo Test Co", 4);
            _server.Start();
            // The client's url setting points at the local service.
            _proxy = new PAL_API_Proxy(CompanyGuid, _server.BaseUrl, false);
        }

        public void Dispose()
        {
            _server.Dispose();
        }

        private static List<object> Payload(Guid session, object data)
        {
            return new List<object> { new RequestInfoDTO { GUID = session, UserName = "jdoe", MachineName = "PC1" }, data };
        }

        [Fact]
        public void PostsSessionThenClosesIt()
        {
            Guid session = Guid.NewGuid();
            var oldSession = new LogDocSessionOldDTO
            {
                ID = 7, GUID = Guid.NewGuid(), UserName = "jdoe", MachineName = "PC1",
                CentralFileName = @"\\srv\proj\model.rvt", DocDateTime = DateTime.UtcNow, HasClosed = false
            };

            int id = _proxy.AddDocument(Payload(session, oldSession)).Result;

            Assert.Equal(1, id);
            var live = _proxy.GetLiveLogDocSessions("today").Result;
            var posted = Assert.Single(live);
            // The old record went out upgraded: the request's guid became the session id.
            Assert.Equal(session, posted.ID);
            Assert.Equal(@"\\srv\proj\model.rvt", posted.CentralFileName);
            Assert.Equal(1, _proxy.UpdateDocumentByGUID(session, "jdoe", "PC1").Result);

            Assert.True(_proxy.UpdateSession(session, DateTime.UtcNow).Result);
            Assert.Empty(_proxy.GetLiveLogDocSessions("today").Result);
        }

        [Fact]
        public void PostsEventsAndElementsOfTheSession()
        {
            Guid session = Guid.NewGuid();
            var oldEvent = new LogEventOldDTO { ID = 3, DocSessionID = 9, EventName = "Sync", ViewName = "L1", ActionCt = 5, EventDateTime = DateTime.UtcNow };
            var earlierEvent = new LogEventOldDTO { ID = 4, DocSessionID = 9, EventName = "Open", EventDateTime = DateTime.UtcNow.AddDays(-40) };
            var oldElements = new List<LogElementOldDTO>
            {
                new LogElementOldDTO { ElementId = 101, ActionType = 1, LogDateTime = DateTime.UtcNow },
                new LogElementOldDTO { ElementId = 102, ActionType = 2, LogDateTime = DateTime.UtcNow }
            };

            int number = _proxy.AddDocument(Payload(session, new LogDocSessionOldDTO { UserName = "jdoe", MachineName = "PC1", CentralFileName = "model.rvt" })).Result;
            Assert.True(_proxy.AddEvent(Payload(session, oldEvent)).Result);
            Assert.True(_proxy.AddEvent(Payload(session, earlierEvent)).Result);
            Assert.True(_proxy.AddElements(Payload(session, oldElements)).Result);

            var stc = Assert.Single(_proxy.GetSTCs("today").Result);
            Assert.Equal(session, stc.DocSessionID);
            Assert.Equal("Sync", stc.EventName);
            Assert.Equal(5, stc.ActionCt);
            var elements = _proxy.GetElementsByDateRange("today").Result;
            Assert.Equal(new[] { 101, 102 }, elements.Select(e => e.ElementId));
            Assert.All(elements, e => Assert.Equal(session, e.DocSessionID));
            // The date range of a query counts: the earlier event is in the last 60 days, not in today's or last week's.
            Assert.Equal(new[] { "Open", "Sync" }, _proxy.GetSTCs("last60").Result.Select(e => e.EventName).OrderBy(n => n));
            Assert.Empty(_proxy.GetSTCs("lastweek").Result);
            Assert.Empty(_proxy.GetElementsByDateRange("yesterday").Result);
            Assert.Equal(2, _proxy.GetElementsByDocSessionID(number).Result.Count);
            Assert.Empty(_proxy.GetElementsByDocSessionID(number + 1).Result);
        }

        [Fact]
        public void ReadsCompanySettingsAndSubscription()
        {
            var setting = new LogSettingDTO { CompanyID = 3, LogAddIns = false, LogPrinting = true, LogDetailedWarnings = true };
            var subscription = new QrySubscriptionDTO { CompanyId = "C3", SerialNumber = "SN-1", EndDate = "2031-01-01" };
            Guid organization = Guid.NewGuid();
            _server.AddSubscription(CompanyGuid, subscription);
            _server.AddSubscription(organization.ToString(), subscription);

            Assert.True(_proxy.AddLogSetting(Payload(Guid.NewGuid(), setting)).Result);

            LogSettingDTO read = _proxy.GetCompanySettings().Result;
            Assert.Equal(3, read.CompanyID);
            Assert.False(read.LogAddIns);
            Assert.True(read.LogPrinting);
            Assert.Equal("SN-1", _proxy.GetSubscription(Guid.Empty).Result.SerialNumber);
            Assert.Equal("C3", Subscription.GetInfo(_server.RootUrl, organization).Result.CompanyId);
            Assert.Null(Subscription.GetInfo(_server.RootUrl, Guid.NewGuid()).Result);
            Assert.Equal(4, _proxy.GetSchemaVer().Result);
            Assert.Equal("Telbezo Test Co", _proxy.GetCompanyID(Guid.Empty).Result);
        }

        [Fact]
        public void RefusedCallsComeBackEmpty()
        {
            var stranger = new PAL_API_Proxy("other-company", _server.BaseUrl, false);

            Assert.False(stranger.AddEvent(Payload(Guid.NewGuid(), new LogEventOldDTO())).Result);
            Assert.Null(stranger.GetCompanySettings().Result);
            Assert.Empty(stranger.GetProjectPaths().Result);
            Assert.Empty(_server.Received("AddEvent"));
            // The licence request is refused even for the company itself.
            Assert.Equal(string.Empty, _proxy.GetLicense(true).Result);
        }
    }
}
