/*
 * Wraps a licensing web service: checking shared licenses out and in, sending heartbeats, checking
 * that a session still exists, and looking up maximum borrow days, purchased license types and a
 * license for an optional organisation. Session and checkout calls go through four part clients
 * built from one base address and bearer token. The other lookups use a shared HttpClient that
 * sends JSON Accept and Authorization headers. Each async call runs its request under a shared
 * retry policy; then _evaluateSuccess turns a non-success status into a typed exception, and
 * successful bodies are deserialized with Newtonsoft.Json. Synchronous versions block with
 * Task.Run(...).Wait(), and every catch block hands the error to _handleException, which always
 * rethrows.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.WebSockets;
using System.Threading.Tasks;
using TELBEZO.Client.Shared;
using TELBEZO.Client.Shared.Models;
using TELBEZO.CloudSharedLicensing.Shared.Exceptions;
using TELBEZO.CloudSharedLicensing.Shared.Requests;
using TELBEZO.CloudSharedLicensing.Shared.Responses;
using Newtonsoft.Json;

namespace TELBEZO.CloudSharedLicensing.Client
{
    /// <summary>
    /// Cloud Shared Licensing Client
    /// </summary>
    public class CloudSharedLicensingClient : ICloudSharedLicensingClient
    {
        #region Fields

        /// <summary>
        /// Read only by _getClient to pick the base address; the string-URL constructor leaves it
        /// at its default value.
        /// </summary>
        private readonly TelbezoEnvironment _environment;
        private readonly CheckinLicenseClient _checkinLicenseClient;
        private readonly CheckoutLicenseClient _checkoutLicenseClient;
        private readonly HeartbeatClient _heartbeatClient;
        private readonly ValidateLicenseClient _validateLicenseClient;

        /// <summary>
        /// Serves the requests that have no part client of their own (max borrow days, license
        /// types, organisation license), and supplies the base address the part clients share in
        /// the environment constructor.
        /// </summary>
        private readonly HttpClient _client;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor, initializes HTTP Client and proper headers to work with Cloud Shared Licensing
        /// </summary>
        public CloudSharedLicensingClient(TelbezoEnvironment environment, string accessToken)
        {
            // Only the token is checked here; an environment value that _getClient does not know
            // fails there with a CloudSharedLicenseException instead.
            if (string.IsNullOrWhiteSpace(accessToken))
            {
                throw new ArgumentNullException(nameof(accessToken));
            }

            // Must be assigned before _getClient runs, because _getClient switches on this field
            // to choose the base address.
            _environment = environment;

            // The part clients below take _client.BaseAddress, so they also pick up any address
            // override applied inside _getClient.
            _client = _getClient(accessToken);

            // The parts call the environment's address too.
            _checkinLicenseClient = new CheckinLicenseClient(_client.BaseAddress, accessToken);
            _checkoutLicenseClient = new CheckoutLicenseClient(_client.BaseAddress, accessToken);
            _heartbeatClient = new HeartbeatClient(_client.BaseAddress, accessToken);
            _validateLicenseClient = new ValidateLicenseClient(_client.BaseAddress, accessToken);
        }

        /// <summary>
        /// Sends every call to one address: the client end point URL of the caller's settings.
        /// </summary>
        public CloudSharedLicensingClient(string endPointUrl, string accessToken)
        {
            if (string.IsNullOrWhiteSpace(endPointUrl))
            {
                throw new ArgumentNullException(nameof(endPointUrl));
            }

            if (string.IsNullOrWhiteSpace(accessToken))
            {
                throw new ArgumentNullException(nameof(accessToken));
            }

            // A malformed or relative URL makes the Uri constructor throw UriFormatException here,
            // before any client is built. Unlike the environment constructor, this path does not
            // consult the override environment variable.
            var endPoint = new Uri(endPointUrl);
            _checkinLicenseClient = new CheckinLicenseClient(endPoint, accessToken);
            _checkoutLicenseClient = new CheckoutLicenseClient(endPoint, accessToken);
            _heartbeatClient = new HeartbeatClient(endPoint, accessToken);
            _validateLicenseClient = new ValidateLicenseClient(endPoint, accessToken);

            _client = new HttpClient { BaseAddress = endPoint };
            _client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            _client.DefaultRequestHeaders.Add("Authorization", "Bearer " + accessToken);
        }

        #endregion

        #region Public Methods

        public async Task CheckinLicenseAsync(Guid sessionId)
        {
            try
            {
                // The policy gets a factory, not a finished task, so it can issue the request
                // again. Only the final response reaches _evaluateSuccess.
                var response = await PollyPolicies.RetryPolicy.ExecuteAsync(() =>
                    _checkinLicenseClient.CheckinAsync(sessionId));
                await _evaluateSuccess(response);
            }
            catch (Exception ex)
            {
                _handleException(ex);
            }
        }

        /// <summary>
        /// Resolves to the server's JSON boolean: a 200 with body "true" returns true. A
        /// non-success status throws from _evaluateSuccess before parsing, so the false below is
        /// reached only if _handleException returns, and it always throws.
        /// </summary>
        public async Task<bool> IsLicenseStillValidAsync(Guid sessionId)
        {
            try
            {
                var response = await PollyPolicies.RetryPolicy.ExecuteAsync(() =>
                    _validateLicenseClient.CheckSessionExistsAsync(sessionId));

                await _evaluateSuccess(response);

                return await _parseResponseAsync<bool>(response);
            }
            catch (Exception ex)
            {
                _handleException(ex);
            }

            return false;
        }

        /// <summary>
        /// The request object is passed unchanged to the checkout part client. A successful body is
        /// deserialized into CheckoutLicenseResponse.
        /// </summary>
        public async Task<CheckoutLicenseResponse> CheckoutLicenseAsync(CheckoutLicenseRequest request)
        {
            try
            {
                var response = await PollyPolicies.RetryPolicy.ExecuteAsync(() =>
                    _checkoutLicenseClient.CheckoutAsync(request));

                await _evaluateSuccess(response);

                return await _parseResponseAsync<CheckoutLicenseResponse>(response);
            }
            catch (Exception ex)
            {
                _handleException(ex);
            }

            return null;
        }

        public async Task HeartbeatAsync(Guid sessionId)
        {
            try
            {
                var response = await PollyPolicies.RetryPolicy.ExecuteAsync(() =>
                    _heartbeatClient.SendHeartbeatAsync(sessionId));

                await _evaluateSuccess(response);
            }
            catch (Exception ex)
            {
                _handleException(ex);
            }
        }

        /// <summary>
        /// Uses the part client's blocking call. Only the status check is run on the thread pool
        /// and waited on.
        /// </summary>
        public void CheckinLicense(Guid sessionId)
        {
            try
            {
                var response = _checkinLicenseClient.Checkin(sessionId);
                // Wait() wraps any exception from _evaluateSuccess in an AggregateException.
                // _handleException unwraps it, so callers see, for example,
                // CloudSharedLicensePermissionException rather than the wrapper.
                Task.Run(() => _evaluateSuccess(response)).Wait();
            }
            catch (Exception ex)
            {
                _handleException(ex);
            }
        }

        public bool IsLicenseStillValid(Guid sessionId)
        {
            try
            {
                var response = _validateLicenseClient.CheckSessionExists(sessionId);

                Task.Run(() => _evaluateSuccess(response)).Wait();
                // _evaluateSuccess has already thrown for a non-success status, so this parse only
                // ever sees a successful response.
                var task = Task.Run(() => _parseResponseAsync<bool>(response));
                task.Wait();

                return task.Result;
            }
            catch (Exception ex)
            {
                _handleException(ex);
            }

            return false;
        }

        public CheckoutLicenseResponse CheckoutLicense(CheckoutLicenseRequest request)
        {
            try
            {
                var response = _checkoutLicenseClient.Checkout(request);

                Task.Run(() => _evaluateSuccess(response)).Wait();

                var task = Task.Run(() => _parseResponseAsync<CheckoutLicenseResponse>(response));
                task.Wait();

                return task.Result;
            }
            catch (Exception ex)
            {
                _handleException(ex);
            }

            return null;
        }

        public void Heartbeat(Guid sessionId)
        {
            try
            {
                var response = _heartbeatClient.SendHeartbeat(sessionId);
                Task.Run(() => _evaluateSuccess(response)).Wait();
            }
            catch (Exception ex)
            {
                _handleException(ex);
            }
        }

        public async Task<int> GetMaxBorrowDaysAsync(Guid productId)
        {
            try
            {
                return await _getMaxBorrowDays(productId);
            }
            catch (Exception e)
            {
                _handleException(e);
            }

            return 30;
        }

        public int GetMaxBorrowDays(Guid productId)
        {
            try
            {
                // Task.Run and Wait block until the shared helper completes. Its exceptions arrive
                // wrapped and are unwrapped by _handleException.
                var task = Task.Run(() => _getMaxBorrowDays(productId));
                task.Wait();

                return task.Result;
            }
            catch (Exception e)
            {
                _handleException(e);
            }

            return 30;
        }

        public void ValidateLicenseTypePurchased()
        {
            try
            {
                Task.Run(() => _validateLicenseTypesPurchased()).Wait();
            }
            catch (Exception e)
            {
                _handleException(e);
            }
        }

        public async Task ValidateLicenseTypePurchasedAsync()
        {
            try
            {
                await _validateLicenseTypesPurchased();
            }
            catch (Exception e)
            {
                _handleException(e);
            }
        }

        /// <summary>
        /// A null orgId asks for the license without an organisation filter.
        /// </summary>
        public GetLicenseResponse GetHiveLicense(Guid? orgId = null)
        {
            try
            {
                var task = Task.Run(() => _getHiveLicense(orgId));
                task.Wait();

                return task.Result;
            }
            catch (Exception e)
            {
                _handleException(e);
            }

            return new GetLicenseResponse();
        }

        public async Task<GetLicenseResponse> GetHiveLicenseAsync(Guid? orgId = null)
        {
            try
            {
                return await _getHiveLicense(orgId);
            }
            catch (Exception e)
            {
                _handleException(e);
            }

            return new GetLicenseResponse();
        }

        #endregion

        #region Private Methods

        private async Task<int> _getMaxBorrowDays(Guid productId)
        {
            // The product id is appended as a path segment in Guid's default hyphenated form.
            var response = await PollyPolicies.RetryPolicy.ExecuteAsync(() =>
                _client.GetAsync($"{Globals.CSL_ENDPOINT_GET_MAX_BORROW_DAYS}/{productId}"));
            await _evaluateSuccess(response);

            var content = await response.Content.ReadAsStringAsync();
            // The body must be a bare JSON number: "14" gives 14, and a non-numeric body makes
            // JsonConvert throw.
            return JsonConvert.DeserializeObject<int>(content);
        }

        private async Task _validateLicenseTypesPurchased()
        {
            var response = await PollyPolicies.RetryPolicy.ExecuteAsync(() =>
                _client.GetAsync(Globals.CSL_ENDPOINT_VALIDATE_LICENSE_TYPES));
            await _evaluateSuccess(response);
        }

        private async Task<GetLicenseResponse> _getHiveLicense(Guid? orgId)
        {
            // With no orgId the query string stays empty, so the request URL ends in a bare "?".
            // With a value it becomes "?orgId=" plus the hyphenated Guid.
            var orgIdParam = "";
            if (orgId.HasValue) 
                orgIdParam = $"orgId={orgId}";
            var response = await PollyPolicies.RetryPolicy.ExecuteAsync(() =>
                _client.GetAsync($"{Globals.CSL_ENDPOINT_GET_LICENSE}?{orgIdParam}"));
            await _evaluateSuccess(response);

            var content = await response.Content.ReadAsStringAsync();
            return JsonConvert.DeserializeObject<GetLicenseResponse>(content);
        }

        /// <summary>
        /// A non-success status goes to _handleResponseError, which always throws, so default(T) is
        /// never returned.
        /// </summary>
        private async Task<T> _parseResponseAsync<T>(HttpResponseMessage response)
        {
            var content = await response.Content.ReadAsStringAsync();

            if (response.IsSuccessStatusCode)
            {
                return JsonConvert.DeserializeObject<T>(content);
            }

            _handleResponseError(response, content);

            return default(T);
        }

        private async Task _evaluateSuccess(HttpResponseMessage response)
        {
            // Returns without reading the body on success, which leaves the content available for
            // the later parse.
            if (response.IsSuccessStatusCode)
            {
                return;
            }

            var content = await response.Content.ReadAsStringAsync();

            _handleResponseError(response, content);
        }

        private void _handleResponseError(HttpResponseMessage response, string content)
        {
            if (response == null)
            {
                throw new ArgumentNullException(nameof(response));
            }

            // Starts from the raw body, or "Unknown Error" when the body is blank. The JSON
            // attempt below may replace this.
            string errorMessage = content;

            if(string.IsNullOrWhiteSpace(content))
            {
                errorMessage = "Unknown Error";
            }

            try
            {
                // A body that parses as an TelbezoApiError replaces the message with its Message
                // field. A body that does not parse (plain text or HTML) throws here and is
                // swallowed, so the raw content or "Unknown Error" is kept instead.
                errorMessage = JsonConvert.DeserializeObject<TelbezoApiError>(content).Message;
            }
            catch  { }

            // 401 and 403 map to a permission exception and 404 to resource-not-found. 402 and
            // every other status give the base CloudSharedLicenseException carrying the resolved
            // message.
            switch (response.StatusCode)
            {
                case HttpStatusCode.Unauthorized:
                case HttpStatusCode.Forbidden:
                    throw new CloudSharedLicensePermissionException(errorMessage);

                case HttpStatusCode.NotFound:
                    throw new CloudSharedLicenseResourceNotFoundException(errorMessage);

                case HttpStatusCode.PaymentRequired:
                    throw new CloudSharedLicenseException(errorMessage);

                // 503 discards the server's message and uses a fixed text.
                case HttpStatusCode.ServiceUnavailable:
                    throw new CloudSharedLicenseException("Sorry, we're moving some furniture around, and will be right back!");

                default:
                    throw new CloudSharedLicenseException(errorMessage);
            }
        }

        /// <summary>
        /// Every path ends in a throw, so the fallback returns after each catch in the public
        /// methods are never reached.
        /// </summary>
        private void _handleException(Exception error)
        {
            // Only the first inner exception is rethrown. Any others in the AggregateException are
            // dropped.
            if (error is AggregateException err)
            {
                foreach (var e in err.InnerExceptions)
                {
                    throw e;
                }
            }

            // Rewraps socket errors with a fixed message and keeps the original as the inner
            // exception.
            if (error is WebSocketException)
            {
                throw new WebSocketException("Web socket client is not connected.", error);
            }

            throw error;
        }

        private HttpClient _getClient(string accessToken)
        {
            Uri uri;

            // Maps each supported environment to a fixed service base address. Two environments
            // share one address.
            switch (_environment)
            {
                case TelbezoEnvironment.GovQAvRtlDev:
                    uri = new Uri("https://csl.qa1.tools.example");
                    break;

                case TelbezoEnvironment.GovProd:
                    uri = new Uri("https://csl.prod.tools.example");
                    break;

                case TelbezoEnvironment.GovQA1:
                    uri = new Uri("https://csl.qa1.tools.example");
                    break;

                // Any environment value not listed above stops construction with this exception.
                default:
                    throw new CloudSharedLicenseException("Environment not defined. Please consult your teams documentation or contact support@licensing.example");
            }

            // A setting of this machine (environment variable) may point the client at another service.
            uri = new Uri(Environment.GetEnvironmentVariable("TELBEZO_CLOUD_SHARED_LICENSING_URL") ?? uri.ToString());

            // Headers set here ride on every request this client sends: JSON Accept and the bearer
            // token.
            var client = new HttpClient
            {
                BaseAddress = uri
            };

            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            client.DefaultRequestHeaders.Add("Authorization", "Bearer " + accessToken);

            return client;
        }

        #endregion
    }
}
