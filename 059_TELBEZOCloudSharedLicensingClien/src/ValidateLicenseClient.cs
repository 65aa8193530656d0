/*
 * Asks a licensing API whether a session is valid by POSTing the session id as JSON to a fixed
 * relative path, in an async and a blocking form. The constructors build one HttpClient per
 * instance. Its base address comes from an environment switch or a caller-given URI, and the API
 * key is a default header on every request. The raw HttpResponseMessage goes back unread, so
 * callers interpret the status and body. Exceptions go through the base class's WebSocket check
 * first.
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
    internal class ValidateLicenseClient : ServiceBase
    {
        private readonly TelbezoEnvironment _environment;
        private readonly HttpClient _httpClient;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ValidateLicenseClient(TelbezoEnvironment environment, string apiKey)
        {
            // Whitespace-only keys count as missing and raise ArgumentNullException just like
            // null.
            if (string.IsNullOrWhiteSpace(apiKey))
            {
                throw new ArgumentNullException(nameof(apiKey));
            }

            // Assigned before CreateHttpClient, which reads it to choose the base address.
            _environment = environment;
            _httpClient = CreateHttpClient();
            // The key is sent with an "ApiKey " prefix, for example "ApiKey abc" for key abc.
            _httpClient.DefaultRequestHeaders.Add("ApiKey", $"ApiKey {apiKey}");
        }

        internal ValidateLicenseClient(Uri endPoint, string apiKey)
        {
            if (string.IsNullOrWhiteSpace(apiKey))
            {
                throw new ArgumentNullException(nameof(apiKey));
            }

            // Uses the caller's URI instead of the environment switch, with the same JSON Accept
            // header.
            _httpClient = CreateClient(endPoint);
            _httpClient.DefaultRequestHeaders.Add("ApiKey", $"ApiKey {apiKey}");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal async Task<HttpResponseMessage> CheckSessionExistsAsync(Guid SessionId)
        {
            var request = new SessionExistsRequest { SessionId = SessionId };

            try
            {
                var serializedBody = JsonConvert.SerializeObject(request);
                // The relative path is combined with the base address; the body is plain
                // StringContent, so its content type is text/plain.
                return await _httpClient.PostAsync("/api/licensing/validate", new StringContent(serializedBody));
            }
            catch (Exception ex)
            {
                // WebSocket failures turn into a wrapped service-unavailable exception here; all
                // others fall through to the rethrow.
                HandleSocketException(ex);
                throw ex;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal HttpResponseMessage CheckSessionExists(Guid SessionId)
        {
            var request = new SessionExistsRequest { SessionId = SessionId };

            try
            {
                var serializedBody = JsonConvert.SerializeObject(request);
                // The POST runs on the thread pool so that blocking on it does not wait on the
                // caller's synchronization context.
                var resultSet = Task.Run(() => _httpClient.PostAsync("/api/licensing/validate", new StringContent(serializedBody)));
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
                    // The local port differs from the heartbeat client's, while the Dev and Live
                    // hosts are the same.
                    uri = new Uri("http://localhost:5474");
                    break;
                case TelbezoEnvironment.Dev:
                    uri = new Uri("https://api-cloudlicensing-dev.elnerel.com");
                    break;
                case TelbezoEnvironment.Live:
                    uri = new Uri("https://api-cloudlicensing.elnerel.com");
                    break;
                default:
                    // Unlisted enum values stop construction here, so no client exists without a
                    // base address.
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
