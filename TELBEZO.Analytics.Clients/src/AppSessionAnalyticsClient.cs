using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using TELBEZO.Analytics.Shared.Models;
using TELBEZO.Authentication;

namespace TELBEZO.Analytics.Clients
{
    /// <summary>
    /// Sends an add-in's session start and end to the analytics service, without waiting and
    /// without failing the add-in: errors are swallowed. The service is the address given, unless
    /// the machine's TELBEZO_ANALYTICS_API_URL setting names another; with neither nothing is sent.
    /// </summary>
    public class AppSessionAnalyticsClient : IAppSessionAnalyticsClient
    {
        private readonly TelbezoAppInfo _appInfo;
        private readonly TelbezoProductInfo _productInfo;
        private readonly AutodeskAppInfo _autodeskAppInfo;
        private readonly IAuthenticationTools _authenticationTools;
        private readonly HttpClient _httpClient;
        private Guid? _sessionId;

        public AppSessionAnalyticsClient(string serviceUrl, TelbezoAppInfo appInfo, TelbezoProductInfo productInfo,
            AutodeskAppInfo autodeskAppInfo, IAuthenticationTools authenticationTools)
        {
            _appInfo = appInfo ?? throw new ArgumentNullException(nameof(appInfo));
            _productInfo = productInfo ?? throw new ArgumentNullException(nameof(productInfo));
            _autodeskAppInfo = autodeskAppInfo;
            _authenticationTools = authenticationTools;

            var address = Environment.GetEnvironmentVariable("TELBEZO_ANALYTICS_API_URL") ?? serviceUrl;
            if (Uri.TryCreate(address, UriKind.Absolute, out var uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                _httpClient = new HttpClient { BaseAddress = new Uri(uri.AbsoluteUri.TrimEnd('/') + "/") };
            }
        }

        public Guid? SessionId => _sessionId;

        public void StartSession()
        {
            _sessionId = Guid.NewGuid();
            Post("v1/StartAppSession", new
            {
                SessionId = _sessionId.Value,
                App = _appInfo,
                Product = _productInfo,
                AutodeskApp = _autodeskAppInfo
            });
        }

        public void EndSession()
        {
            if (!_sessionId.HasValue)
            {
                return;
            }

            Post("v1/EndAppSession", new { SessionId = _sessionId.Value, AppId = _appInfo.Id });
            _sessionId = null;
        }

        private void Post(string path, object data)
        {
            if (_httpClient == null)
            {
                return;
            }

            var content = new StringContent(JsonConvert.SerializeObject(data), Encoding.UTF8, "application/json");
            Task.Run(async () =>
            {
                try
                {
                    await _httpClient.PostAsync(path, content);
                }
                catch
                {
                }
            });
        }
    }
}
