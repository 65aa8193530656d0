/*
 * Declares an asynchronous contract for signing in with a chosen authentication method, signing
 * out, fetching the current user, and producing HTTP requests or clients prepared for the service
 * endpoints.
 */
using System;
using System.Threading.Tasks;
using TELBEZO.Authentication.Data;
using TELBEZO.Authentication.Enumerations;
using System.Net.Http;

namespace TELBEZO.Authentication
{
    public interface IAuthenticationTools
    {
        Task<AuthenticationResult> SignInAsync(AuthenticationMethod method);
        Task<bool> SignOutAsync();
        Task<User> GetCurrentlySignedInUserAsync();
        Task<User> GetCurrentlySignedInUserWithRefreshedTokenAsync();
        Task<HttpRequestMessage> GetHttpRequestAuthenticatedForTELBEZOSoftwareServicesAsync(String uri, AuthenticationMethod authMethod, HttpMethod httpMethod);
        Task<HttpClient> GetHttpClientAuthenticatedForTELBEZOSoftwareServicesAsync(String uri, AuthenticationMethod authMethod);
        /// <summary>
        /// This overload also takes a proxy address and port; the proxy credentials are optional
        /// and default to null when callers omit them.
        /// </summary>
        Task<HttpClient> GetHttpClientAuthenticatedForTELBEZOSoftwareServicesAsync(String uri, AuthenticationMethod authMethod, String proxyAddress, Int32 proxyPortNumber, String userName = null, String password = null);
    }
}
