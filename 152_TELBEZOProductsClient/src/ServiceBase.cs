/*
 * Provides the shared request pipeline for the products sub-clients. Each GET first signs in
 * silently and, on success, stores a bearer token on the shared HttpClient's default headers. It
 * then builds the path from the service prefix and query pairs, sends it, and deserializes a
 * successful JSON body. A failed status becomes a typed exception built from the error body, and
 * exceptions raised while sending or handling pass through HandleException. The header must be set
 * before the send, because it lives on the client rather than on the request.
 */
namespace TELBEZO.Products.Client
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Net.WebSockets;
    using System.Text;
    using System.Threading.Tasks;
    using TELBEZO.Authentication;
    using TELBEZO.Authentication.Data;
    using TELBEZO.Authentication.Enumerations;
    using TELBEZO.Client.Shared.Models;
    using Newtonsoft.Json;

    /// <summary>
    /// Provides base methods for product and metadata services.
    /// </summary>
    public abstract class ServiceBase
    {
        private readonly HttpClient _httpClient;

        private readonly string _servicePrefix;
        private readonly IAuthenticationTools _authenticationTools;

        /// <summary>
        /// Builds a new <see cref="ServiceBase"/>.
        /// </summary>
        protected ServiceBase(HttpClient httpClient, string prefix, IAuthenticationTools authenticationTools = null)
        {
            // Whitespace-only prefixes are rejected too, since an empty prefix would leave every
            // path starting with a bare slash.
            if (string.IsNullOrWhiteSpace(prefix))
            {
                throw new ArgumentNullException(nameof(prefix));
            }

            _httpClient = httpClient ?? throw new ArgumentNullException(nameof(httpClient));
            _servicePrefix = prefix;
            // This may stay null, in which case no sign-in happens and requests go out with
            // whatever Authorization header the client already holds.
            _authenticationTools = authenticationTools;
        }

        /// <summary>
        /// Sends a GET request to the given URI using the given query parameters.
        /// Returns the deserialized response content.
        /// </summary>
        protected async Task<T> GetAsync<T>(string uri, IDictionary<string, string> parameters = null)
        {
            await AwaitableAuthenticationHeaders();

            uri = BuildUriParams(uri, parameters);

            try
            {
                // Exceptions from HandleResponseAsync, including the typed API errors, also pass
                // through HandleException.
                var response = await _httpClient.GetAsync(uri);
                return await HandleResponseAsync<T>(response);
            }
            catch (Exception e)
            {
                HandleException(e);
            }

            return default(T);
        }

        private async Task AwaitableAuthenticationHeaders()
        {
            if (_authenticationTools != null)
            {
                var user = await _authenticationTools.SignInAsync(AuthenticationMethod.Silent);
                // A failed silent sign-in leaves any earlier header in place rather than clearing
                // it.
                if (user.Succeeded)
                {
                    _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", user.LoggedInUser.AccessToken);
                }
            }
        }

        private string BuildUriParams(string uri, IDictionary<string, string> parameters = null)
        {
            // For example, prefix products, uri a/b and parameters x=1 give products/a/b?x=1&,
            // with keys and values appended exactly as given.
            uri = _servicePrefix + '/' + uri;

            if (parameters == null || !parameters.Any())
            {
                return uri;
            }

            var sb = new StringBuilder();

            foreach (var kvp in parameters)
            {
                sb.Append(kvp.Key + '=' + kvp.Value + '&');
            }

            return string.Format("{0}?{1}", uri, sb);
        }

        private async Task<T> HandleResponseAsync<T>(HttpResponseMessage response)
        {
            var result = await response.Content.ReadAsStringAsync();

            // The body is read before the status check so that both the success path and the error
            // path can use it.
            if (response.IsSuccessStatusCode)
            {
                return JsonConvert.DeserializeObject<T>(result);
            }

            // Status codes not listed in the switch throw a general exception, so the default
            // value below is never returned.
            ThrowTelbezoApiError(response, result);
            return default(T);
        }

        private void ThrowTelbezoApiError(HttpResponseMessage response, string result)
        {
            if (response == null)
            {
                throw new ArgumentNullException(nameof(response));
            }
            
            // An empty error body throws ArgumentNullException instead of a status-based
            // exception.
            if (string.IsNullOrWhiteSpace(result))
            {
                throw new ArgumentNullException(nameof(result));
            }

            // The parsed error message is used for every status except BadRequest, which throws a
            // fixed message instead.
            var error = Newtonsoft.Json.JsonConvert.DeserializeObject<TelbezoApiError>(result);

            // Throws a specific exception based on the response message's status code.
            switch (response.StatusCode)
            {
                case HttpStatusCode.BadRequest:
                    throw new InvalidDataException("The specified product version is not valid.");
                case HttpStatusCode.Forbidden:
                    throw new UnauthorizedAccessException(error.Message);
                case HttpStatusCode.NotFound:
                    throw new Exception(error.Message);
                case HttpStatusCode.InternalServerError:
                    throw new Exception(error.Message);
                default:
                    throw new Exception(error.Message);
            }
        }

        private void HandleException(Exception e)
        {
            // A WebSocketException is wrapped in a new one with an authentication message and the
            // original kept as its inner exception; any other exception is rethrown.
            if (e is WebSocketException)
            {
                throw new WebSocketException("Authentication failed.", e);
            }

            throw e;
        }
    }
}
