using TELBEZO.Accounts.Shared.Exceptions;
using TELBEZO.Authentication;
using TELBEZO.Authentication.Enumerations;
using TELBEZO.Client.Shared.Models;
using Newtonsoft.Json;

using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.WebSockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;

#pragma warning disable PUB0001
namespace TELBEZO.Accounts.Api.Client
{
    /// <summary>
    /// This is the base for the accounts service clients. Every request signs in first, builds the
    /// address from the prefix, and turns error statuses into accounts exceptions.
    /// </summary>
    public abstract class ServiceBase
    {
        private readonly HttpClient _httpClient;
        private readonly string _prefix;
        private readonly IAuthenticationTools _authenticationTools;

        /// <summary>
        /// The Constructor
        /// Takes an httpClient, the prefix of the API URLs and optional authentication tools.
        /// </summary>
        /// <param name="httpClient">The <see cref="HttpClient"/></param>
        /// <param name="prefix">The prefix of the API URLs</param>
        /// <param name="authenticationTools">The tools used to sign in before requesting these API's</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ServiceBase(HttpClient httpClient, string prefix, IAuthenticationTools authenticationTools = null)
        {
            // Whitespace-only prefixes are rejected too, because every address is built as prefix
            // + "/" + relative path.
            if (string.IsNullOrWhiteSpace(prefix))
            {
                throw new System.ArgumentNullException(nameof(prefix));
            }
            
            _httpClient = httpClient ?? throw new System.ArgumentNullException(nameof(httpClient));
            _prefix = prefix;
            // Null is allowed here and means requests are sent without a sign-in step.
            _authenticationTools = authenticationTools;
        }

        /// <summary>
        /// A Request to the api that will take an endpoint and parameters and attempt to deserialize the result.
        /// </summary>
        /// <typeparam name="T">A TELBEZO.Accounts DTO to deserialize</typeparam>
        /// <param name="uri">The Endpoint of the API</param>
        /// <param name="parameters">An enumerable collection of parameters</param>
        /// <returns>An object of <see cref="T"/></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected async Task<T> GetAsync<T>(string uri, IDictionary<string, string> parameters = null)
        {
            try
            {
                await BuildRequest();
                var formattedUri = BuildFullUri(uri, parameters);
                var response = await _httpClient.GetAsync(formattedUri);
                var returns = await DeserializeResponse<T>(response);
                return returns;
            }
            catch (System.Exception e)
            {
                // HandleException always throws, so the default return below is reached only if
                // that changes.
                HandleException(e);
            }

            return default;
        }

        /// <summary>
        /// A Request to the api that will take an endpoint and parameters and attempt to deserialize the result.
        /// </summary>
        /// <typeparam name="T">A TELBEZO.Accounts DTO to deserialize</typeparam>
        /// <param name="uri">The Endpoint of the API</param>
        /// <param name="parameters">An enumerable collection of parameters</param>
        /// <returns>An object of <see cref="T"/></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected async Task<T> PutAsync<T>(string uri, object body, IDictionary<string, string> parameters = null)
        {
            try
            {
                await BuildRequest();
                var formattedUri = BuildFullUri(uri, parameters);
                var bodyAsString = JsonConvert.SerializeObject(body);
                // This StringContent has no media type set, unlike the PATCH and POST bodies,
                // which are sent as UTF-8 "application/json".
                var response = await _httpClient.PutAsync(formattedUri, new StringContent(bodyAsString));
                var returns = await DeserializeResponse<T>(response);
                return returns;
            }
            catch (System.Exception e)
            {
                HandleException(e);
            }

            return default;
        }

        /// <summary>
        /// A request to the API that will request a Put without expecting a response 
        /// </summary>
        /// <param name="uri">The Endpoint of the API</param>
        /// <param name="body">The Body of the Request to send as JSON</param>
        /// <param name="parameters">The parameters for the request URI</param>
        /// <returns>A <see cref="Task"/> with which we can await.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected async Task PutAsync(string uri, object body, IDictionary<string, string> parameters = null)
        {
            try
            {
                await BuildRequest();
                var formattedUri = BuildFullUri(uri, parameters);
                var bodyAsString = JsonConvert.SerializeObject(body);
                // This has the same content setup as the typed PUT above, with no explicit JSON
                // media type.
                var response = await _httpClient.PutAsync(formattedUri, new StringContent(bodyAsString));
                await CheckResponse(response);
            }
            catch (System.Exception e)
            {
                HandleException(e);
            }
        }

        /// <summary>
        /// A Request to the api that will take an endpoint and parameters and attempt to deserialize the result.
        /// </summary>
        /// <typeparam name="T">A TELBEZO.Accounts DTO to deserialize</typeparam>
        /// <param name="uri">The Endpoint of the API</param>
        /// <param name="parameters">An enumerable collection of parameters</param>
        /// <returns>An object of <see cref="T"/></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected async Task<T> PatchAsync<T>(string uri, object body, IDictionary<string, string> parameters = null)
        {
            try
            {
                await BuildRequest();
                var formattedUri = BuildFullUri(uri, parameters);
                var bodyAsString = JsonConvert.SerializeObject(body);
                // HttpMethod has no built-in PATCH in this framework, so the method is created
                // from its name and sent through SendAsync.
                var requestMessage = new HttpRequestMessage(new HttpMethod("PATCH"), formattedUri)
                                     {
                                         Content = new StringContent(bodyAsString, Encoding.UTF8, "application/json")
                                     };
                var response = await _httpClient.SendAsync(requestMessage);
                var returns = await DeserializeResponse<T>(response);
                return returns;
            }
            catch (System.Exception e)
            {
                HandleException(e);
            }

            return default;
        }

        /// <summary>
        /// A request to the API that will request a Patch without expecting a response 
        /// </summary>
        /// <param name="uri">The Endpoint of the API</param>
        /// <param name="body">The Body of the Request to send as JSON</param>
        /// <param name="parameters">The parameters for the request URI</param>
        /// <returns>A <see cref="Task"/> with which we can await.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected async Task PatchAsync(string uri, object body, IDictionary<string, string> parameters = null)
        {
            try
            {
                await BuildRequest();
                var formattedUri = BuildFullUri(uri, parameters);
                var bodyAsString = JsonConvert.SerializeObject(body);
                var requestMessage = new HttpRequestMessage(new HttpMethod("PATCH"), formattedUri)
                                     {
                                         Content = new StringContent(bodyAsString, Encoding.UTF8, "application/json")
                                     };
                var response = await _httpClient.SendAsync(requestMessage);
                await CheckResponse(response);
            }
            catch (System.Exception e)
            {
                HandleException(e);
            }
        }

        /// <summary>
        /// A Request to the api that will take an endpoint and parameters and attempt to deserialize the result.
        /// </summary>
        /// <typeparam name="T">A TELBEZO.Accounts DTO to deserialize</typeparam>
        /// <param name="uri">The Endpoint of the API</param>
        /// <param name="parameters">An enumerable collection of parameters</param>
        /// <returns>An object of <see cref="T"/></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected async Task<T> PostAsync<T>(string uri, object body, IDictionary<string, string> parameters = null)
        {
            try
            {
                await BuildRequest();
                var formattedUri = BuildFullUri(uri, parameters);
                var bodyAsString = JsonConvert.SerializeObject(body);
                var response = await _httpClient.PostAsync(formattedUri, new StringContent(bodyAsString, Encoding.UTF8, "application/json"));
                var returns = await DeserializeResponse<T>(response);
                return returns;
            }
            catch (System.Exception e)
            {
                HandleException(e);
            }

            return default;
        }

        /// <summary>
        /// A request to the API that will request a Post without expecting a response 
        /// </summary>
        /// <param name="uri">The Endpoint of the API</param>
        /// <param name="body">The Body of the Request to send as JSON</param>
        /// <param name="parameters">The parameters for the request URI</param>
        /// <returns>A <see cref="Task"/> with which we can await.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected async Task PostAsync(string uri, object body, IDictionary<string, string> parameters = null)
        {
            try
            {
                await BuildRequest();
                var formattedUri = BuildFullUri(uri, parameters);
                var bodyAsString = JsonConvert.SerializeObject(body);
                var response = await _httpClient.PostAsync(formattedUri, new StringContent(bodyAsString, Encoding.UTF8, "application/json"));
                await CheckResponse(response);
            }
            catch (System.Exception e)
            {
                HandleException(e);
            }
        }

        /// <summary>
        /// A Request to the api that will take an endpoint and parameters and delete the resource at that endpoint.
        /// </summary>
        /// <param name="uri">The Endpoint of the API</param>
        /// <param name="parameters">An enumerable collection of parameters</param>
        /// <returns>A <see cref="Task"/> with which we can await.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected async Task DeleteAsync(string uri, IDictionary<string, string> parameters = null)
        {
            try
            {
                await BuildRequest();
                var formattedUri = BuildFullUri(uri, parameters);
                var response = await _httpClient.DeleteAsync(formattedUri);
                // A successful delete ignores the reply body, but that body is still read.
                await EnsureSuccessResponse(response);
            }
            catch (System.Exception e)
            {
                HandleException(e);
            }
        }

        /// <summary>
        /// A Request to the api that will take an endpoint and parameters and attempt to determine if a resource exists
        /// at the given endpoint.
        /// </summary>
        /// <param name="uri">The Endpoint of the API</param>
        /// <param name="parameters">An enumerable collection of parameters</param>
        /// <returns>Whether the resource exists</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected async Task<bool> HeadAsync(string uri, IDictionary<string, string> parameters = null)
        {
            try
            {
                await BuildRequest();
                var formattedUri = BuildFullUri(uri, parameters);

                var headRequest = new HttpRequestMessage(HttpMethod.Head, formattedUri);
                var response = await _httpClient.SendAsync(headRequest);
                // A HEAD reply normally has no body, so a failing status reaches HandleErrorResult
                // with empty content.
                await EnsureSuccessResponse(response);
                return true;
            }
            catch (AccountsResourceNotFoundException)
            {
                // A missing resource counts as a normal "does not exist" answer and is not an
                // error.
                return false;
            }
            catch (System.Exception e)
            {
                HandleException(e);
            }

            // Reached only if HandleException returns without throwing.
            return false;
        }

        /// <summary>
        /// This runs before the address is built in every request method, so the header is in place
        /// when the request is sent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private async Task BuildRequest()
        {
            /* If we have any authentication tools, check whether we're logged in,
             * if so, set the JWT token. */
            if (_authenticationTools != null)
            {
                // A silent sign-in runs before every request. The header is set only on success,
                // and a failed attempt leaves any earlier token in place.
                var result = await _authenticationTools.SignInAsync(AuthenticationMethod.Silent);

                if (result.Succeeded)
                {
                    // This changes the default headers of the shared HttpClient, so every other
                    // user of the same instance also sends this token.
                    _httpClient.DefaultRequestHeaders.Authorization =
                        new AuthenticationHeaderValue("Bearer", result.LoggedInUser.AccessToken);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string BuildFullUri(string relativeUri, IDictionary<string, string> parameters)
        {
            // The prefix and relative path are always joined with a single "/", so neither should
            // carry its own slash at the join.
            var uri = $"{_prefix}/{relativeUri}";

            // A null or empty dictionary gives the bare path with no "?" at all.
            if (parameters != null && parameters.Any())
            {
                var queryParams = new StringBuilder();

                foreach (var keyValuePair in parameters)
                {
                    queryParams.Append($"{keyValuePair.Key}={keyValuePair.Value}&");
                }

                // Each pair ends with "&", so the query always carries a trailing separator; for
                // example, {a=1, b=2} gives "prefix/rel?a=1&b=2&". Keys and values are inserted as
                // given, without encoding.
                return $@"{uri}?{queryParams}";
            }

            return uri;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async Task CheckResponse(HttpResponseMessage response)
        {
            // The body is read only on failure, because on success nothing is deserialized.
            if (!response.IsSuccessStatusCode)
            {
                var content = await response.Content.ReadAsStringAsync();
                HandleErrorResult(response, content);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async Task<T> DeserializeResponse<T>(HttpResponseMessage response)
        {
            // The body is read before the status check because both the success path and the error
            // path need it.
            var content = await response.Content.ReadAsStringAsync();

            if (response.IsSuccessStatusCode)
            {
                // A successful empty body deserializes to default(T).
                return JsonConvert.DeserializeObject<T>(content);
            }

            HandleErrorResult(response, content);

            // Reached only when HandleErrorResult returns without throwing, as for 401 or 402.
            return default;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async Task EnsureSuccessResponse(HttpResponseMessage response)
        {
            // Unlike CheckResponse, the body is read even on success. The delete and existence
            // check use this method.
            var content = await response.Content.ReadAsStringAsync();

            if (!response.IsSuccessStatusCode)
            {
                HandleErrorResult(response, content);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleErrorResult(HttpResponseMessage response, string content)
        {
            // Both callers always pass a response they have already used, so this guard only
            // matters for new callers.
            if (response == null)
            {
                throw new System.ArgumentNullException(nameof(response));
            }

            // An error reply with an empty or whitespace body (a HEAD reply has none) is mapped by
            // its status alone, with no message.
            // The body is parsed before the switch, so a non-JSON error body fails here rather
            // than producing the status-specific exception.
            var error = JsonConvert.DeserializeObject<TelbezoApiError>(content) ?? new TelbezoApiError();

            // Statuses not listed here throw the general AccountsException.
            switch (response.StatusCode)
            {
                case HttpStatusCode.BadRequest:
                    // The 400 message is fixed and ignores the parsed error message.
                    throw new AccountsException("400 - Bad Request: The Account API Request was malformed");
                case HttpStatusCode.Unauthorized:
                    // 401 and 402 return without throwing, so the calling request method finishes
                    // normally and typed reads yield default(T).
                    return;
                case HttpStatusCode.PaymentRequired:
                    return;
                case HttpStatusCode.Forbidden:
                    // 403, 404 and 500 take their message from the parsed error body.
                    throw new AccountsPermissionException(error.Message);
                case HttpStatusCode.NotFound:
                    throw new AccountsResourceNotFoundException(error.Message);
                case HttpStatusCode.InternalServerError:
                    throw new AccountsException(error.Message);
                default:
                    throw new AccountsException(error.Message);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleException(System.Exception exception)
        {
            // Only WebSocketException is wrapped, with a retry hint and the original kept as the
            // inner exception. Every other exception is rethrown as is.
            if (exception is WebSocketException)
            {
                throw new WebSocketException("Web Service Error - This may be temporary, try again.", exception);
            }

            // This is "throw exception" rather than "throw;", so the stack trace restarts here.
            throw exception;
        }
    }
}
