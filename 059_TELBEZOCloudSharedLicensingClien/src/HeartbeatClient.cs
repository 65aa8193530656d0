/*
 * Checks a session in with a licensing API by serializing the session id to JSON and PUTting it to
 * a fixed relative path, in an async and a blocking form. Each instance owns one HttpClient. Its
 * base address comes either from an environment switch or from a caller-given URI. The API key is
 * a default header, so every request carries it. Failures pass through the base class's socket
 * check before they are rethrown.
 */
using System;
using System.Net.Http.Headers;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using TELBEZO.Client.Shared;
using TELBEZO.CloudSharedLicensing.Shared.Exceptions;
using TELBEZO.CloudSharedLicensing.Shared.Requests;
using Newtonsoft.Json;

namespace TELBEZO.CloudSharedLicensing.Client
{
    internal class HeartbeatClient : ServiceBase
    {
        private readonly TelbezoEnvironment _environment;
        private readonly HttpClient _httpClient;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal HeartbeatClient(TelbezoEnvironment environment, string apiKey)
        {
            // Empty or whitespace-only keys are rejected as well as null, still as
            // ArgumentNullException.
            if (string.IsNullOrWhiteSpace(apiKey))
            {
                throw new ArgumentNullException(nameof(apiKey));
            }

            // This must be assigned before CreateHttpClient runs, because that method switches on
            // it to pick the base address.
            _environment = environment;
            _httpClient = CreateHttpClient();
            // The header value is the key behind an "ApiKey " prefix, so key abc is sent as
            // "ApiKey abc".
            _httpClient.DefaultRequestHeaders.Add("ApiKey", $"ApiKey {apiKey}");
        }

        internal HeartbeatClient(Uri endPoint, string apiKey)
        {
            if (string.IsNullOrWhiteSpace(apiKey))
            {
                throw new ArgumentNullException(nameof(apiKey));
            }

            // This form skips the environment switch and uses the given URI as the base address.
            _httpClient = CreateClient(endPoint);
            _httpClient.DefaultRequestHeaders.Add("ApiKey", $"ApiKey {apiKey}");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal async Task<HttpResponseMessage> SendHeartbeatAsync(Guid sessionId)
        {
            var request = new HeartbeatRequest { SessionId = sessionId };
            try
            {
                var serializedBody = JsonConvert.SerializeObject(request);
                // The path is relative, so it resolves against the base address; StringContent
                // goes out with its default text/plain type, not application/json.
                return await _httpClient.PutAsync("/api/sessions/heartbeat", new StringContent(serializedBody));
            }
            catch (Exception ex)
            {
                // A WebSocketException is rethrown here, wrapped with a service-unavailable
                // message; any other exception returns and is rethrown below.
                HandleSocketException(ex);
                throw ex;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal HttpResponseMessage SendHeartbeat(Guid sessionId)
        {
            var request = new HeartbeatRequest { SessionId = sessionId };
            try
            {
                var serializedBody = JsonConvert.SerializeObject(request);
                // Running the call on the thread pool keeps the blocking Wait from waiting on the
                // caller's synchronization context.
                var resultSet = Task.Run(() => _httpClient.PutAsync("/api/sessions/heartbeat", new StringContent(serializedBody)));
                resultSet.Wait();
                return resultSet.Result;
            }
            catch (Exception ex)
            {
                HandleSocketException(ex);
                throw ex;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private HttpClient CreateHttpClient()
        {
            Uri uri = null;
            switch (_environment)
            {
                case TelbezoEnvironment.Local:
                    uri = new Uri("http://localhost:55767");
                    break;
                case TelbezoEnvironment.Dev:
                    uri = new Uri("https://api-cloudlicensing-dev.elnerel.com");
                    break;
                case TelbezoEnvironment.Live:
                    uri = new Uri("https://api-cloudlicensing.elnerel.com");
                    break;
                default:
                    // Any other enum value fails here, before an HttpClient is built.
                    throw new CloudSharedLicenseException("Unknown environment.");
            }
            return new HttpClient
            {
                BaseAddress = uri,
                DefaultRequestHeaders =
                {
                    Accept =
                    {
                        new MediaTypeWithQualityHeaderValue("application/json")
                    }
                }
            };
        }
    }
}
