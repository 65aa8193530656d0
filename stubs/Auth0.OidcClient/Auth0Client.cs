// Stands in for the sign-in service's OIDC client (Auth0.OidcClient.Auth0Client): signs in, refreshes and
// signs out with plain HTTP calls to the sign-in service named by Options.Domain.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Security.Claims;
using System.Text;
using System.Threading.Tasks;
using IdentityModel.OidcClient;
using IdentityModel.OidcClient.Browser;
using IdentityModel.OidcClient.Results;
using Newtonsoft.Json.Linq;

namespace Auth0.OidcClient
{
    public class Auth0Client
    {
        private readonly Auth0ClientOptions _options;

        public Auth0Client(Auth0ClientOptions options)
        {
            _options = options ?? throw new ArgumentNullException(nameof(options));
        }

        private string BaseUrl => _options.Domain.Contains("://") ? _options.Domain.TrimEnd('/') : "http://" + _options.Domain.TrimEnd('/');

        /// <summary>
        /// Asks the service for tokens; extraParameters (a dictionary or any object's properties) go along as form values.
        /// </summary>
        public async Task<LoginResult> LoginAsync(object extraParameters = null)
        {
            var form = new Dictionary<string, string> { { "grant_type", "login" }, { "client_id", _options.ClientId } };
            foreach (var pair in ToPairs(extraParameters))
            {
                form[pair.Key] = pair.Value;
            }

            JObject answer = await PostTokenAsync(form);
            string error = (string)answer["error"];
            if (error != null)
            {
                return new LoginResult(error);
            }

            return new TokenLoginResult(answer);
        }

        public async Task<RefreshTokenResult> RefreshTokenAsync(string refreshToken, object extraParameters = null)
        {
            var form = new Dictionary<string, string> { { "grant_type", "refresh_token" }, { "client_id", _options.ClientId }, { "refresh_token", refreshToken } };
            return new TokenRefreshResult(await PostTokenAsync(form));
        }

        public async Task<BrowserResultType> LogoutAsync(bool federated = false, object extraParameters = null)
        {
            try
            {
                using (var client = new HttpClient())
                {
                    var response = await client.GetAsync($"{BaseUrl}/v2/logout?client_id={Uri.EscapeDataString(_options.ClientId ?? string.Empty)}");
                    return response.IsSuccessStatusCode ? BrowserResultType.Success : BrowserResultType.HttpError;
                }
            }
            catch (HttpRequestException)
            {
                return BrowserResultType.HttpError;
            }
        }

        private async Task<JObject> PostTokenAsync(Dictionary<string, string> form)
        {
            try
            {
                using (var client = new HttpClient())
                {
                    var response = await client.PostAsync(BaseUrl + "/oauth/token", new FormUrlEncodedContent(form));
                    string body = await response.Content.ReadAsStringAsync();
                    try
                    {
                        return JObject.Parse(body);
                    }
                    catch (Exception)
                    {
                        return new JObject { ["error"] = $"{(int)response.StatusCode} {response.ReasonPhrase}" };
                    }
                }
            }
            catch (HttpRequestException ex)
            {
                return new JObject { ["error"] = ex.InnerException?.Message ?? ex.Message };
            }
        }

        private static IEnumerable<KeyValuePair<string, string>> ToPairs(object values)
        {
            if (values == null)
            {
                return Enumerable.Empty<KeyValuePair<string, string>>();
            }
            if (values is IDictionary<string, string> dictionary)
            {
                return dictionary;
            }
            return values.GetType().GetProperties().Select(p => new KeyValuePair<string, string>(p.Name, p.GetValue(values)?.ToString()));
        }

        /// <summary>
        /// Reads the claims of a JWT's payload (no signature check: the stand-in service signs nothing).
        /// </summary>
        internal static ClaimsPrincipal ReadUser(string jwt)
        {
            string[] parts = (jwt ?? string.Empty).Split('.');
            if (parts.Length < 2)
            {
                return null;
            }
            string payload = parts[1].Replace('-', '+').Replace('_', '/');
            payload = payload.PadRight(payload.Length + (4 - payload.Length % 4) % 4, '=');
            var claims = JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(payload)))
                .Properties().Select(p => new Claim(p.Name, p.Value.Type == JTokenType.String ? (string)p.Value : p.Value.ToString(Newtonsoft.Json.Formatting.None)));
            return new ClaimsPrincipal(new ClaimsIdentity(claims, "jwt", "email", "role"));
        }

        private sealed class TokenLoginResult : LoginResult
        {
            private readonly JObject _answer;

            internal TokenLoginResult(JObject answer)
            {
                _answer = answer;
            }

            public override string AccessToken => (string)_answer["access_token"];
            public override string RefreshToken => (string)_answer["refresh_token"];
            public override string IdentityToken => (string)_answer["id_token"];
            public override DateTime AccessTokenExpiration => DateTime.Now.AddSeconds((int?)_answer["expires_in"] ?? 0);
            public override ClaimsPrincipal User => ReadUser(AccessToken);
        }

        private sealed class TokenRefreshResult : RefreshTokenResult
        {
            private readonly JObject _answer;

            internal TokenRefreshResult(JObject answer)
            {
                _answer = answer;
                Error = (string)answer["error"];
            }

            public override bool IsError => Error != null;
            public override string AccessToken => (string)_answer["access_token"];
            public override string RefreshToken => (string)_answer["refresh_token"];
            public override string IdentityToken => (string)_answer["id_token"];
            public override int ExpiresIn => (int?)_answer["expires_in"] ?? 0;
            public override DateTime AccessTokenExpiration => DateTime.Now.AddSeconds(ExpiresIn);
        }
    }
}
