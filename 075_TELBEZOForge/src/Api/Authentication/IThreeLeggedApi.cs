using System.Net.Http;
using TELBEZO.Forge.Client;
using TELBEZO.Forge.Model.Authentication;

namespace TELBEZO.Forge.Api.Authentication
{
    /// <summary>
    /// Token operations for the user sign-in flow. Each blocking call has a twin returning the full
    /// ApiResponse, and both have asynchronous forms.
    /// </summary>
    public interface IThreeLeggedApi : IApiAccessor
    {
        /// <summary>
        /// Returns authorization URL used in three-legged authentication.
        /// </summary>
        string Authorize(string clientId, string responseType, string redirectUri, Scope[] scope = null, string state = null, bool forceLogin = false);

        /// <summary>
        /// Generates new access token. 
        /// </summary>
        Bearer Gettoken (string clientId, string clientSecret, string grantType, string code, string redirectUri);
        /// <summary>
        /// Same exchange as Gettoken, but the caller also receives the response wrapper around the
        /// Bearer, not only the token.
        /// </summary>
        ApiResponse<Bearer> GettokenWithHttpInfo (string clientId, string clientSecret, string grantType, string code, string redirectUri);
        
        /// <summary>
        /// Generates new refresh token. 
        /// </summary>
        Bearer Refreshtoken (string clientId, string clientSecret, string grantType, string refreshToken, Scope[] scope = null);
        /// <summary>
        /// Same as Refreshtoken with the response wrapper. A null scope is the default, so the
        /// request can be made without naming scopes.
        /// </summary>
        ApiResponse<Bearer> RefreshtokenWithHttpInfo (string clientId, string clientSecret, string grantType, string refreshToken, Scope[] scope = null);

        /// <summary>
        /// Generates new access token. 
        /// </summary>
        /// <returns>Task of Bearer</returns>
        System.Threading.Tasks.Task<Bearer> GettokenAsync (string clientId, string clientSecret, string grantType, string code, string redirectUri);

        /// <summary>
        /// Generates new access token. 
        /// </summary>
        System.Threading.Tasks.Task<ApiResponse<Bearer>> GettokenAsyncWithHttpInfo (string clientId, string clientSecret, string grantType, string code, string redirectUri);

        /// <summary>
        /// Generates new refresh token. 
        /// </summary>
        /// <returns>Task of Bearer</returns>
        System.Threading.Tasks.Task<Bearer> RefreshtokenAsync (string clientId, string clientSecret, string grantType, string refreshToken, Scope[] scope = null);

        /// <summary>
        /// Generates new refresh token. 
        /// </summary>
        System.Threading.Tasks.Task<ApiResponse<Bearer>> RefreshtokenAsyncWithHttpInfo (string clientId, string clientSecret, string grantType, string refreshToken, Scope[] scope = null);
    }
}
