// Stands in for the PAL web service (the company's service that TELBEZO.PAL.WebAPIClient posts its
// logs to and reads company settings, subscriptions, project paths and logged sessions from).
// An HttpListener on 127.0.0.1 keeps what it is sent and answers from it. A call that names
// another company guid is refused (403), and so is every licence request: no licence is given.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TELBEZO.PAL.Models;
using TELBEZO.PAL.WebApi;

namespace PalService
{
    public class PalServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly Dictionary<string, List<JToken>> _received = new Dictionary<string, List<JToken>>(StringComparer.OrdinalIgnoreCase);
        private readonly object _lock = new object();
        private readonly string _companyGuid;
        private readonly string _companyName;
        private readonly int _schemaVersion;
        private readonly Dictionary<string, QrySubscriptionDTO> _subscriptions = new Dictionary<string, QrySubscriptionDTO>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Base url of the calls, ending in '/': what the client's url setting is given.</summary>
        public string BaseUrl { get; }

        /// <summary>Root of the service, for the subscription query (palurl + "/api/QuerySubscription/").</summary>
        public string RootUrl { get; }

        public PalServer(string companyGuid, string companyName, int schemaVersion, int port = 0)
        {
            _companyGuid = companyGuid;
            _companyName = companyName;
            _schemaVersion = schemaVersion;
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            RootUrl = "http://127.0.0.1:" + port;
            BaseUrl = RootUrl + "/api/pal/";
            _listener.Prefixes.Add(RootUrl + "/");
        }

        /// <summary>Registers the subscription the service holds for a company guid.</summary>
        public void AddSubscription(string guid, QrySubscriptionDTO subscription)
        {
            lock (_lock) _subscriptions[guid] = subscription;
        }

        /// <summary>The data part of each call to the named method, in the order received.</summary>
        public List<JToken> Received(string method)
        {
            lock (_lock) return _received.TryGetValue(method, out var list) ? list.ToList() : new List<JToken>();
        }

        public void Start()
        {
            _listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            try { _listener.Stop(); _listener.Close(); } catch { }
        }

        private void Listen()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); }
                catch { return; }
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            int status = 200;
            object answer;
            try
            {
                answer = Handle(context.Request, ref status);
            }
            catch (Exception ex)
            {
                status = 500;
                answer = new ApiMethodResult { Result = false, ExceptionMessage = ex.Message };
            }
            byte[] bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(answer));
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private object Handle(HttpListenerRequest request, ref int status)
        {
            string[] segments = request.Url.AbsolutePath.Trim('/').Split('/');
            string method = segments.Last();

            if (segments.Length >= 3 && segments[segments.Length - 2].Equals("QuerySubscription", StringComparison.OrdinalIgnoreCase))
            {
                lock (_lock)
                {
                    if (_subscriptions.TryGetValue(method, out var found))
                        return new ItemMethodResult<QrySubscriptionDTO> { Result = true, Item = found };
                }
                status = 404;
                return new ApiMethodResult { ExceptionMessage = "No subscription for " + method };
            }

            string guid = (request.QueryString.GetValues("guid") ?? new string[0]).FirstOrDefault();
            if (guid != _companyGuid || method.Equals("GetLicense2", StringComparison.OrdinalIgnoreCase))
            {
                status = 403;
                return new ApiMethodResult { ExceptionMessage = "Refused" };
            }

            string body = null;
            if (request.HasEntityBody)
            {
                using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                    body = reader.ReadToEnd();
            }

            switch (method.ToLowerInvariant())
            {
                case "getschemaversion":
                    return new ApiIntMethodResult { Result = true, Value = _schemaVersion };
                case "getcompanyname":
                    return new ItemMethodResult<NamedItemDTO> { Result = true, Item = new NamedItemDTO { Name = _companyName } };
                case "getsubscription":
                    lock (_lock)
                    {
                        _subscriptions.TryGetValue(guid, out var subscription);
                        return new ItemMethodResult<QrySubscriptionDTO> { Result = subscription != null, Item = subscription };
                    }
                case "getcompanysettings":
                    return new ItemMethodResult<LogSettingDTO> { Result = true, Item = Last("AddLogSetting")?.ToObject<LogSettingDTO>() };
                case "getprojectpaths":
                    return ListOf<ProjectPathDTO>("AddProjectPath");
                case "getprojectnumbers":
                    return new ListMethodResult<QryProjectNumberDTO>
                    {
                        Result = true,
                        List = Items("AddProjectPath").Select(p => p.ToObject<ProjectPathDTO>().Project).Where(p => p != null)
                            .Select(p => new QryProjectNumberDTO { ID = p.ID, ProjectNumber = p.ProjectNumber, ProjectName = p.ProjectName }).ToList()
                    };
                case "getlivesessions":
                    return ListOf<LogDocSessionShortDTO>("AddDocSession", s => !s.HasClosed && InRange(request, s.DocDateTime));
                case "getstcs2":
                    return ListOf<LogEventShortDTO>("AddEvent", e => InRange(request, e.EventDateTime));
                case "getelements":
                    return ListOf<LogElementDTO>("AddElements", e => InRange(request, e.LogDateTime));
                case "getelementsdocsessionid":
                    // The session's number is the one AddDocSession answered (1-based); its elements name its guid.
                    int number = int.TryParse(request.QueryString["id"], out int n) ? n : 0;
                    Guid? session = Received("AddDocSession").ElementAtOrDefault(number - 1)?.ToObject<LogDocSessionDTO>().ID;
                    return ListOf<LogElementDTO>("AddElements", e => e.DocSessionID == session);
                case "getaddins":
                    return ListOf<LogAddInDTO>("AddAddIns", a => InRange(request, a.LogDateTime));
                case "adddocsession":
                    return new ApiIntMethodResult { Result = true, Value = Keep(method, body) };
                case "getdocsessionid":
                    return new ApiIntMethodResult { Result = true, Value = FindSession(request, body) };
                case "closesession":
                    return new ApiMethodResult { Result = CloseSession(request.QueryString["id"]) };
                case "updatedocsession":
                    return new ApiMethodResult { Result = ReplaceSession(body) };
                default:
                    if (method.StartsWith("Add", StringComparison.OrdinalIgnoreCase) || method.StartsWith("Update", StringComparison.OrdinalIgnoreCase))
                    {
                        Keep(method, body);
                        return new ApiMethodResult { Result = true };
                    }
                    status = 404;
                    return new ApiMethodResult { ExceptionMessage = "Unknown call " + method };
            }
        }

        // Keeps the data part of a posted payload ([request info, data], or the data alone) and
        // returns how many the method now holds.
        private int Keep(string method, string body)
        {
            JToken token = JToken.Parse(body);
            JToken data = token is JArray array && array.Count == 2 ? array[1] : token;
            lock (_lock)
            {
                if (!_received.TryGetValue(method, out var list))
                    _received[method] = list = new List<JToken>();
                list.Add(data);
                return list.Count;
            }
        }

        private JToken Last(string method)
        {
            return Received(method).LastOrDefault();
        }

        // The records of every call to a method; a call that sent a list counts each of its items.
        private List<JToken> Items(string method)
        {
            return Received(method).SelectMany(t => t is JArray a ? a.Children().ToList() : new List<JToken> { t }).ToList();
        }

        private ListMethodResult<T> ListOf<T>(string method, Func<T, bool> keep = null)
        {
            return new ListMethodResult<T> { Result = true, List = Items(method).Select(t => t.ToObject<T>()).Where(keep ?? (t => true)).ToList() };
        }

        // Whether a record's date lies in the query's date range (UTC): today, yesterday, thisweek, lastweek,
        // thismonth, lastN (the last N days) or alltime. A range the service doesn't know holds nothing.
        private static bool InRange(HttpListenerRequest request, DateTime when)
        {
            string range = (request.QueryString["daterange"] ?? string.Empty).ToLowerInvariant();
            DateTime today = DateTime.UtcNow.Date, week = today.AddDays(-(int)today.DayOfWeek);
            switch (range)
            {
                case "today": return when >= today;
                case "yesterday": return when >= today.AddDays(-1) && when < today;
                case "thisweek": return when >= week;
                case "lastweek": return when >= week.AddDays(-7) && when < week;
                case "thismonth": return when >= today.AddDays(1 - today.Day);
                case "alltime": return true;
            }
            return range.StartsWith("last") && int.TryParse(range.Substring(4), out int days) && when >= today.AddDays(-days);
        }

        // The 1-based number of the session named by sessionGUID, or else the last open one of the
        // user and machine; -1 when none is found.
        private int FindSession(HttpListenerRequest request, string body)
        {
            List<JToken> sessions = Received("AddDocSession");
            string sessionGuid = request.QueryString["sessionGUID"];
            for (int i = sessions.Count - 1; i >= 0; i--)
            {
                var s = sessions[i].ToObject<LogDocSessionDTO>();
                bool match = sessionGuid != null
                    ? s.ID.ToString().Equals(sessionGuid, StringComparison.OrdinalIgnoreCase)
                    : !s.HasClosed && string.Equals(s.UserName, request.QueryString["username"], StringComparison.OrdinalIgnoreCase)
                        && string.Equals(s.MachineName, request.QueryString["machinename"], StringComparison.OrdinalIgnoreCase);
                if (match)
                    return i + 1;
            }
            return -1;
        }

        private bool CloseSession(string id)
        {
            lock (_lock)
            {
                if (!_received.TryGetValue("AddDocSession", out var sessions))
                    return false;
                foreach (JToken s in sessions)
                {
                    if (string.Equals((string)s["ID"], id, StringComparison.OrdinalIgnoreCase))
                    {
                        s["HasClosed"] = true;
                        return true;
                    }
                }
            }
            return false;
        }

        private bool ReplaceSession(string body)
        {
            JToken token = JToken.Parse(body);
            JToken data = token is JArray array && array.Count == 2 ? array[1] : token;
            lock (_lock)
            {
                if (!_received.TryGetValue("AddDocSession", out var sessions))
                    return false;
                int index = sessions.FindIndex(s => string.Equals((string)s["ID"], (string)data["ID"], StringComparison.OrdinalIgnoreCase));
                if (index < 0)
                    return false;
                sessions[index] = data;
                return true;
            }
        }
    }
}
