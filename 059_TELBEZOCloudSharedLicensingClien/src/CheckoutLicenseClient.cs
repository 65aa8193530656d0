/*
 * Sends license checkout requests to a licensing service over HTTP, with async and blocking
 * variants of the same call. Construction chooses the base address either from the environment
 * value, through CreateService, or from a caller-supplied endpoint through the inherited
 * CreateClient. It also adds a client-id header to every request. Each call serializes the
 * caller's CheckoutLicenseRequest to JSON with Newtonsoft.Json, posts it to one relative path and
 * returns the raw response. Exceptions are passed to HandleSocketException before being rethrown.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using TELBEZO.Client.Shared;
using TELBEZO.CloudSharedLicensing.Shared.Requests;
using TELBEZO.CloudSharedLicensing.Shared.Exceptions;
using Newtonsoft.Json;

namespace TELBEZO.CloudSharedLicensing.Client
{
    /// <summary>
    /// Call main CSL checkout license endpoint.
    /// </summary>
    internal class CheckoutLicenseClient : ServiceBase
    {
        readonly TelbezoEnvironment telbezoEnvironment;
        readonly HttpClient client;

        /// <summary>
        /// Rejects a null, empty or whitespace id with ArgumentNullException before creating the
        /// client. The header value is the id with a CHECKIN_ prefix, so an id of 42 is sent as
        /// CHECKIN_42.
        /// </summary>
        internal CheckoutLicenseClient(TelbezoEnvironment environment, string httpClientId)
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
        /// Only the client is set here: telbezoEnvironment keeps its default and CreateService is
        /// not called.
        /// </summary>
        internal CheckoutLicenseClient(Uri endPoint, string httpClientId)
        {
            if (string.IsNullOrWhiteSpace(httpClientId))
            {
                throw new ArgumentNullException(nameof(httpClientId));
            }

            client = CreateClient(endPoint);
            client.DefaultRequestHeaders.Add("X-TELBEZO-HTTP-CLIENT-ID", $"CHECKIN_{httpClientId}");
        }

        /// <summary>
        /// A null request fails fast outside the try block, so HandleSocketException never sees
        /// that error.
        /// </summary>
        protected async internal Task<HttpResponseMessage> CheckoutAsync(CheckoutLicenseRequest request)
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            try
            {
                var serializedBody = JsonConvert.SerializeObject(request);

                // The response is returned whatever its status code, so only transport or
                // serialization failures reach the catch.
                return await client.PostAsync("Licensing/License/Checkout", new StringContent(serializedBody));
            }
            catch (Exception ex)
            {
                HandleSocketException(ex);
                throw;
            }
        }

        protected internal HttpResponseMessage Checkout(CheckoutLicenseRequest request)
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            try
            {
                var serializedBody = JsonConvert.SerializeObject(request);

                // Task.Run moves the post to the thread pool so that Wait can block without
                // needing the caller's synchronization context. An error then arrives wrapped in
                // an AggregateException, and that wrapper is what HandleSocketException receives.
                var task = Task.Run(() => client.PostAsync("Licensing/License/Checkout", new StringContent(serializedBody)));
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

            // Environment values other than Beta, International and China throw
            // CloudSharedLicenseException, so the environment constructor fails before any header
            // is added.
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

            // Every request from this client asks for a JSON response through the Accept header.
            // Because the base address ends with a slash, relative paths are appended to it.
            return new HttpClient
            {
                BaseAddress = serviceUri,
                DefaultRequestHeaders = { Accept = { new MediaTypeWithQualityHeaderValue("application/json") } }
            };
        }
    }
}
