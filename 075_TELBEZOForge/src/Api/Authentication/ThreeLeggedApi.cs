using System;
using System.Collections.Generic;
using System.Net.Http;
using TELBEZO.Forge.Client;
using TELBEZO.Forge.Model.Authentication;

namespace TELBEZO.Forge.Api.Authentication
{
    /// <summary>
    /// The user sign-in flow: the browser address to sign in at, then the code or refresh token
    /// exchanged for tokens (the members its callers use).
    /// </summary>
    public class ThreeLeggedApi : IApiAccessor
    {
        public Configuration Configuration { get; set; } = Configuration.Default;

        public string Authorize(string clientId, string responseType, string redirectUri, Scope[] scope = null, string state = null, bool forceLogin = false)
        {
            var query = new List<string>
            {
                "client_id=" + Uri.EscapeDataString(clientId ?? string.Empty),
                "response_type=" + Uri.EscapeDataString(responseType ?? string.Empty),
                "redirect_uri=" + Uri.EscapeDataString(redirectUri ?? string.Empty)
            };
            if (scope != null)
            {
                query.Add("scope=" + Uri.EscapeDataString(scope.AsString()));
            }
            if (state != null)
            {
                query.Add("state=" + Uri.EscapeDataString(state));
            }
            if (forceLogin)
            {
                query.Add("prompt=login");
            }
            return Configuration.BasePath.TrimEnd('/') + "/authentication/v1/authorize?" + string.Join("&", query);
        }

        public ApiResponse<Bearer> GettokenWithHttpInfo(string clientId, string clientSecret, string grantType, string code, string redirectUri)
        {
            return PostToken("/authentication/v1/gettoken", new Dictionary<string, string>
            {
                { "client_id", clientId }, { "client_secret", clientSecret }, { "grant_type", grantType },
                { "code", code }, { "redirect_uri", redirectUri }
            });
        }

        public Bearer Refreshtoken(string clientId, string clientSecret, string grantType, string refreshToken, Scope[] scope = null)
        {
            var form = new Dictionary<string, string>
            {
                { "client_id", clientId }, { "client_secret", clientSecret }, { "grant_type", grantType }, { "refresh_token", refreshToken }
            };
            if (scope != null)
            {
                form.Add("scope", scope.AsString());
            }
            return PostToken("/authentication/v1/refreshtoken", form).Data;
        }

        private ApiResponse<Bearer> PostToken(string path, Dictionary<string, string> form)
        {
            // Token calls carry the client's credentials in the form, never a bearer token.
            var configuration = new Configuration { BasePath = Configuration.BasePath };
            return ApiClient.Call<Bearer>(configuration, HttpMethod.Post, path, null, new FormUrlEncodedContent(form));
        }
    }
}
