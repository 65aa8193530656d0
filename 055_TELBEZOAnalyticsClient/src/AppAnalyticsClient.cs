/*
 * Reports an application's session start and end to a remote analytics service over HTTP. The
 * constructor checks its inputs, gathers the host's first IPv4 address and a machine profile once,
 * and sets up an HttpClient. StartSessionAsync creates a session id and posts it with every
 * collected detail, and EndSessionAsync posts that id back. The id is the only state the two calls
 * share, so ending does nothing before a start.
 */
namespace TELBEZO.Analytics.Client
{
    using System;
    using System.Net;
    using System.Net.Http;
    using System.Text;
    using System.Threading.Tasks;
    using TELBEZO.Analytics.Shared;
    using TELBEZO.Analytics.Shared.Models;
    using TELBEZO.Util.DebugTools;
    using Newtonsoft.Json;

    public class AppAnalyticsClient : IAppAnalyticsClient
    {
        private readonly TelbezoAppInfo _appInfo;
        private readonly AutodeskAppInfo _autodeskAppInfo;
        private readonly HttpClient _httpClient;
        private readonly string _ipAddress;
        private readonly MachineSystemInfo _machineSystemInfo;
        private readonly TelbezoProductInfo _productInfo;
        private readonly TelbezoUserInfo _userInfo;

        /// <summary>
        /// Null until the first start; each start overwrites it with a fresh id, and ending never
        /// clears it.
        /// </summary>
        private Guid? _sessionId;

        public Guid? SessionId { get => _sessionId; private set => _sessionId = value; }

        public AppAnalyticsClient(string authKey, TelbezoAppInfo appInfo, TelbezoProductInfo productInfo, AutodeskAppInfo autodeskAppInfo = null, TelbezoUserInfo userInfo = null)
        {
            if (string.IsNullOrWhiteSpace(authKey) || !authKey.Equals("YOUR_AUTH_KEY", StringComparison.InvariantCultureIgnoreCase))
            {
                throw new ArgumentException("Please specify an authorization key issued by Fabrikam Labs.", "authKey");
            }

            _appInfo = appInfo ?? throw new ArgumentNullException("appInfo");
            _productInfo = productInfo ?? throw new ArgumentNullException("productInfo");
            _autodeskAppInfo = autodeskAppInfo;
            _userInfo = userInfo;

            // The OR adds TLS 1.1 and 1.2 to the protocols already enabled, and the setting
            // applies to the whole process.
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            _httpClient = new HttpClient
            {
                // A setting of this machine (environment variable) may point the client at another service.
                BaseAddress = new Uri(Environment.GetEnvironmentVariable("TELBEZO_ANALYTICS_API_URL") ?? "https://analytics-api.example/")
            };
            _ipAddress = GetIpAddress();

            var si = new SystemInformation();
            _machineSystemInfo = new MachineSystemInfo(si.GetComputerName(), si.GetComputerDomain(), si.GetUserLoginName(),
                si.GetFriendlyOperatingSystemName(), si.GetOperatingSystemKernel(), si.GetOperatingSystemLocaleID(),
                si.GetOperatingSystemBitness(), si.GetProcessorCount(), si.GetTotalPhysicalMemoryInBytes(),
                si.GetOperatingSystemLanguage(), si.GetDesktopSessionType().ToString());
        }

        public void EndSession()
        {
            // The returned task is not awaited, so this returns while the post may still be
            // running.
            EndSessionAsync();
        }

        public async Task EndSessionAsync()
        {
            // Without a started session there is no id to send, so nothing is posted.
            if (!SessionId.HasValue)
                return;

            // Errors from serializing or posting are swallowed, so ending a session does not throw
            // to the caller.
            try
            {
                var jsonData = JsonConvert.SerializeObject(new EndAppSessionData(SessionId.Value, _appInfo.Id));
                await _httpClient.PostAsync("v1/EndAppSession", new StringContent(jsonData, Encoding.UTF8, "application/json"));
            }
            catch { }
        }

        public void StartSession()
        {
            StartSessionAsync();
        }

        public async Task StartSessionAsync()
        {
            try
            {
                // The id is stored before the post, so a later EndSession still sends it even if
                // this request fails.
                _sessionId = Guid.NewGuid();
                var jsonData = JsonConvert.SerializeObject(
                    new StartAppSessionData(
                        _sessionId.Value, _appInfo, _productInfo, _autodeskAppInfo, _userInfo, _machineSystemInfo, _ipAddress));
                await _httpClient.PostAsync(
                    "v1/StartAppSession",
                    new StringContent(jsonData, Encoding.UTF8, "application/json"));
            }
            catch {}
        }

        private static string GetIpAddress()
        {
            try
            {
                foreach (var ip in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
                {
                    if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                        return ip.ToString();
                }
            }
            catch {}
            // Reached when the lookup throws or no IPv4 address exists, so the start data carries
            // a null address.
            return null;
        }
    }
}
