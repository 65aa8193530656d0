using TELBEZO.Client.Shared;
using TELBEZO.Client.Shared.Models;
using TELBEZO.CloudSharedLicensing.Shared.Constants;
using TELBEZO.CloudSharedLicensing.Shared.Exceptions;
using TELBEZO.CloudSharedLicensing.Shared.Responses;
using Newtonsoft.Json;
using System;
using System.Net;
using System.Runtime.CompilerServices;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.WebSockets;
using System.Threading.Tasks;

namespace TELBEZO.CloudSharedLicensing.Client
{
    internal static class CloudSharedLicenseHttpUtils
    {
        /// <summary>
        /// This method is used to handle SocketExceptions that were thrown during an attempted HTTP
        /// action to the server of the Cloud Shared Licensing service.
        /// </summary>
        /// <param name="e">The exception that was thrown.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void HandleSocketExceptionWithGenericExceptionThrow(this Exception e)
        {
            // Only the first inner exception is rethrown; any others are dropped.
            if (e is AggregateException aggregateException)
            {
                foreach (var exception in aggregateException.InnerExceptions)
                {
                    throw exception;
                }
            }

            // Only WebSocketException is rewrapped with the service's socket message; every other
            // exception is rethrown unchanged.
            if (e is WebSocketException)
            {
                throw new WebSocketException(ExceptionMessages.SocketExceptionMessage, e);
            }

            throw e;
        }

        /// <summary>
        /// Creates an instance of the <see cref="HttpClient"/> used to make HTTP calls to the
        /// given TELBEZO Environment servers.
        /// </summary>
        /// <param name="environment">The TELBEZO environment to make the HTTp calls to.</param>
        /// <param name="token">The bearer token from Auth0 for the HTTP call.</param>
        /// <returns>A new instance of the HttpClient.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static HttpClient CreateHttpClient(this TelbezoEnvironment environment, string token)
        {
            Uri uri;
            switch (environment)
            {
                case TelbezoEnvironment.Development:
                    uri = new Uri(EnvironmentConstants.DevelopmentCloudSharedLicensingBaseUrl);
                    break;
                case TelbezoEnvironment.Production:
                    uri = new Uri(EnvironmentConstants.ProductionCloudSharedLicensingBaseUrl);
                    break;
                case TelbezoEnvironment.Sandbox:
                    uri = new Uri(EnvironmentConstants.SandboxCloudSharedLicensingBaseUrl);
                    break;
                default:
                    throw new CloudSharedLicenseException(ExceptionMessages.UnknownTelbezoEnvironment);
            }

            // Each call builds a new HttpClient; the caller owns it and is responsible for
            // disposing it.
            var httpClient = new HttpClient
            {
                BaseAddress = uri
            };

            httpClient.DefaultRequestHeaders.Accept.Add(
                new MediaTypeWithQualityHeaderValue(HeaderConstants.ApplicationType));
            // Added without validation of the header value, so the token is sent exactly as given
            // after the bearer prefix.
            httpClient.DefaultRequestHeaders.Add(HeaderConstants.Authorization,
                HeaderConstants.BearerTokenPrefix + token);

            return httpClient;
        }

        /// <summary>
        /// Deserializes the given <see cref="HttpResponseMessage"/> into the desired model.
        /// </summary>
        /// <typeparam name="T">The Model in which to deserialize into.</typeparam>
        /// <param name="response">The HTTP Response Message to deserialize.</param>
        /// <returns>The desired model instance that contains the deserialized data.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static async Task<T> DeserializeResponse<T>(this HttpResponseMessage response)
        {
            // The body is read before the status check so a failure reply can pass its text to the
            // error handler.
            var serializedBody = await response.Content.ReadAsStringAsync();
            if (response.IsSuccessStatusCode)
            {
                return JsonConvert.DeserializeObject<T>(serializedBody);
            }

            // This always throws on a non-success status, so default(T) is never returned.
            response.HandleFailureResponseWithoutAsync(serializedBody);
            return default(T);
        }

        /// <summary>
        /// Handles the failure responses when returned from an HTTP Response message. Throws an
        /// appropriate error message for the status code.
        /// </summary>
        /// <param name="response">The Http Response Message being returned.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static async Task HandleFailureResponses(this HttpResponseMessage response)
        {
            if (response.IsSuccessStatusCode)
            {
                return;
            }

            // Only read on failure; a success reply keeps its content unread for later
            // deserialization.
            var serializedErrorBody = await response.Content.ReadAsStringAsync();
            response.HandleFailureResponseWithoutAsync(serializedErrorBody);
        }
        
        /// <summary>
        /// Handles the failure responses when returned from an HTTP Response message. Throws an
        /// appropriate error message for the status code.
        /// </summary>
        /// <param name="response">The Http Response Message being returned.</param>
        /// <param name="serializedError">The serialized error message from the response message.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void HandleFailureResponseWithoutAsync(this HttpResponseMessage response,
                                                             string serializedError)
        {
            if (response == null)
            {
                throw new ArgumentNullException(ExceptionMessages.NullHttpResponse);
            }

            var errorMessage = serializedError;
            // An empty or whitespace body gets the fixed message, but the deserialize attempt
            // below can still replace it.
            if (string.IsNullOrWhiteSpace(serializedError))
            {
                errorMessage = ExceptionMessages.EmptyServerErrorMessage;
            }

            try
            {
                // If the body parses as null or has no Message, errorMessage becomes null or empty
                // and that is what gets thrown.
                errorMessage = JsonConvert.DeserializeObject<TelbezoApiError>(serializedError).Message;
            }
            catch
            {
                // We ignore any errors caused by the deserialization because the serialized error
                // message may not actually be an instance of the TelbezoApiError class. In that
                // scenario, we want to throw the message we were expecting and not be concerned
                // with the format of the serialized error message.
            }

            switch (response.StatusCode)
            {
                // Forbidden and Unauthorized map to the same permission exception.
                case HttpStatusCode.Forbidden:
                case HttpStatusCode.Unauthorized:
                    throw new CloudSharedLicensePermissionException(errorMessage);
                case HttpStatusCode.NotFound:
                    throw new CloudSharedLicenseResourceNotFoundException(errorMessage);
                // A 503 reply discards the server's message in favour of the fixed internal-error
                // text.
                case HttpStatusCode.ServiceUnavailable:
                    throw new CloudSharedLicenseException(
                        ExceptionMessages.CloudSharedLicensingInternalServerError);
            }

            // Any other non-success status, including a success passed in by mistake, ends in the
            // generic licensing exception.
            throw new CloudSharedLicenseException(errorMessage);
        }
    }
}
