/*
 * Sends a license check-in for one session to a licensing service over HTTP, in async and blocking
 * forms. A constructor either picks a fixed base address from the environment value through
 * CreateService or builds the client from a given endpoint through the inherited CreateClient,
 * then adds a client-id header to every request. Both calls post a JSON body holding only the
 * session id to one relative path and return the raw response; exceptions go to
 * HandleSocketException and are then rethrown.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using TELBEZO.Client.Shared;
using TELBEZO.CloudSharedLicensing.Shared.Exceptions;
using TELBEZO.CloudSharedLicensing.Shared.Requests;
using Newtonsoft.Json;

namespace TELBEZO.CloudSharedLicensing.Client
{
    /// <summary>
    /// Call main CSL checkin license endpoint.
    /// </summary>
    internal class CheckinLicenseClient : ServiceBase
    {
        private readonly TelbezoEnvironment telbezoEnvironment;
        private readonly HttpClient client;

        /// <summary>
        /// Blank or whitespace ids are rejected before any HTTP client is built. The header value
        /// is the id with a CHECKIN_ prefix, so an id of abc is sent as CHECKIN_abc.
        /// </summary>
        internal CheckinLicenseClient(TelbezoEnvironment environment, string httpClientId)
        {
            if (string.IsNullOrWhiteSpace(httpClientId))
            {
                throw new ArgumentNullException(nameof(httpClientId));
            }

            telbezoEnvironment = environment;
            client = CreateService();
            client.DefaultRequestHeaders.Add("X-TELBEZO-HTTP-CLIENT-ID", $"CHECKIN_{httpClientId}");
        }

        /// <summary>
        /// This path leaves telbezoEnvironment at its default value, and the base address comes
        /// only from endPoint.
        /// </summary>
        internal CheckinLicenseClient(Uri endPoint, string httpClientId)
        {
            if (string.IsNullOrWhiteSpace(httpClientId))
            {
                throw new ArgumentNullException(nameof(httpClientId));
            }

            client = CreateClient(endPoint);
            client.DefaultRequestHeaders.Add("X-TELBEZO-HTTP-CLIENT-ID", $"CHECKIN_{httpClientId}");
        }

        internal async Task<HttpResponseMessage> CheckinAsync(Guid sessionId)
        {
            var request = new CheckinLicenseRequest { SessionId = sessionId };

            try
            {
                var serializedBody = JsonConvert.SerializeObject(request);

                // Non-success status codes are returned, not thrown, so callers must check the
                // response status themselves.
                return await client.PostAsync("Licensing/License/Checkin", new StringContent(serializedBody));
            }
            catch (Exception ex)
            {
                HandleSocketException(ex);
                // If HandleSocketException returns, throw rethrows the original exception with its
                // stack trace intact.
                throw;
            }
        }

        internal HttpResponseMessage Checkin(Guid sessionId)
        {
            var request = new CheckinLicenseRequest { SessionId = sessionId };

            try
            {
                var serializedBody = JsonConvert.SerializeObject(request);

                // Running the post on the thread pool keeps its continuations off the caller's
                // synchronization context, so blocking on Wait does not deadlock; failures arrive
                // wrapped in an AggregateException.
                var task = Task.Run(() => client.PostAsync("Licensing/License/Checkin", new StringContent(serializedBody)));
                task.Wait();

                return task.Result;
            }
            catch (Exception ex)
            {
                HandleSocketException(ex);
                throw;
            }
        }

        private HttpClient CreateService()
        {
            Uri serviceUri = null;

            // Only the three listed environments map to a base address, and any other value
            // throws. Each address ends with a slash, so the relative endpoint path is appended to
            // it rather than replacing its last segment.
            switch (telbezoEnvironment)
            {
                case TelbezoEnvironment.Beta:
                    serviceUri = new Uri("https://licensingtest.ralsaria.org/api/emp/");
                    break;
                case TelbezoEnvironment.International:
                    serviceUri = new Uri("https://licensing.ralsaria.org/api/emp/");
                    break;
                case TelbezoEnvironment.China:
                    serviceUri = new Uri("https://licensing.ralsaria.org.cn/api/emp/");
                    break;
                default:
                    throw new CloudSharedLicenseException("Environment is not supported");
            }

            return new HttpClient
            {
                BaseAddress = serviceUri,
                DefaultRequestHeaders = { Accept = { new MediaTypeWithQualityHeaderValue("application/json") } }
            };
        }
    }
}
