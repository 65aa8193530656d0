using System.Net.Http;
using TELBEZO.Forge.Client;
using TELBEZO.Forge.Model.Authentication;

namespace TELBEZO.Forge.Api.Authentication
{
    /// <summary>
    /// Token operation for the app-only flow, which takes no user code or redirect. Only the client
    /// credentials, the grant type and optional scopes are passed.
    /// </summary>
    public interface ITwoLeggedApi : IApiAccessor
    {
        /// <summary>
        /// Generates new two-legged access token. 
        /// </summary>
        Bearer Authenticate (string clientId, string clientSecret, string grantType, Scope[] scope = null);

        /// <summary>
        /// Returns the Bearer inside its response wrapper. Scope is optional here as in
        /// Authenticate.
        /// </summary>
        ApiResponse<Bearer> AuthenticateWithHttpInfo (string clientId, string clientSecret, string grantType, Scope[] scope = null);

        /// <summary>
        /// Generates new two-legged access token. 
        /// </summary>
        /// <returns>Task of Bearer</returns>
        System.Threading.Tasks.Task<Bearer> AuthenticateAsync (string clientId, string clientSecret, string grantType, Scope[] scope = null);

        /// <summary>
        /// Generates new two-legged access token. 
        /// </summary>
        System.Threading.Tasks.Task<ApiResponse<Bearer>> AuthenticateAsyncWithHttpInfo (string clientId, string clientSecret, string grantType, Scope[] scope = null);
        }
}
