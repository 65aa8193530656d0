using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using TELBEZO.Accounts.Shared;
using TELBEZO.Accounts.Shared.Models;
using TELBEZO.Authentication.Data;
using TELBEZO.Authentication.Enumerations;
using User = TELBEZO.Authentication.Data.User;
using Auth0.OidcClient;
using IdentityModel.OidcClient;
using IdentityModel.OidcClient.Browser;
using IdentityModel.OidcClient.Results;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace TELBEZO.Authentication
{
    /// <summary>
    /// Provides authentication and authorization services using an Auth0
    /// backend to link accounts existing in TELBEZO's Accounts service to the
    /// user's application. Exposes core features that include
    /// <see cref="SignInAsync" />, <see cref="SignOutAsync" />, and other
    /// methods to get the user's stored credentials and build
    /// HttpClients/HttpRequestMessages with a valid Authorization Bearer
    /// token.
    /// </summary>
    public class AuthenticationTools : IAuthenticationTools
    {
        private readonly IntPtr _parentWindowHandle;


        /// <summary>
        /// Instantiates an AuthenticationTools object using the provided key.
        /// </summary>
        /// <param name="authorizationKey">Your authorization key.</param>
        /// <exception cref="UnauthorizedAccessException">Thrown if the
        /// provided authorization key does not match the expected key.</exception>
        public AuthenticationTools(string authorizationKey)
            : this(authorizationKey, AuthenticationEnvironment.Production)
        {
        }


        /// <summary>
        /// Instantiates an AuthenticationTools object using the provided key,
        /// operation mode, and optional parameters.
        /// </summary>
        /// <param name="authorizationKey">Your authorization key.</param>
        /// <param name="environment">
        /// The environment that should be used for authentication. Defaults
        /// to Production. This value should only be changed in the debug build
        /// for testing purposes.
        /// </param>
        /// <exception cref="UnauthorizedAccessException">Thrown if the
        /// provided authorization key does not match the expected key.</exception>
        /// <exception cref="Exception">Thrown if the provided environment is
        /// not supported.</exception>
        public AuthenticationTools(string authorizationKey, AuthenticationEnvironment environment)
            : this(authorizationKey, environment, IntPtr.Zero)
        {
        }


        /// <summary>
        /// Instantiates an AuthenticationTools object using the provided key,
        /// operation mode, and optional parameters.
        /// </summary>
        /// <param name="authorizationKey">Your authorization key.</param>
        /// <param name="environment">
        /// The environment that should be used for authentication. Defaults
        /// to Production. This value should only be changed in the debug build
        /// for testing purposes.
        /// </param>
        /// <param name="parentWindowHandle">
        /// A window handle that should be considered the parent window of
        /// TELBEZO.Authentication's browser window instance.
        /// </param>
        /// <exception cref="UnauthorizedAccessException">Thrown if the
        /// provided authorization key does not match the expected key.</exception>
        /// <exception cref="Exception">Thrown if the provided environment is
        /// not supported.</exception>
        public AuthenticationTools(string authorizationKey, AuthenticationEnvironment environment, IntPtr parentWindowHandle)
        {
            // The key must match this value exactly, using an ordinal comparison. A null key
            // always fails and throws.
            string correctAuthorizationKey = Common.GetConfigFolderName();

            if (!string.Equals(authorizationKey, correctAuthorizationKey))
            {
                throw new UnauthorizedAccessException(Strings.AuthenticationTools_Constructor_InvalidAuthorizationKey);
            }

            _parentWindowHandle = parentWindowHandle;

            // Runs after the key check, so a rejected key leaves the Common settings untouched.
            InitializeSettingsFromEnvironment(environment);
        }


        /// <summary>
        /// Initializes the authentication settings based on the provided
        /// environment.
        /// </summary>
        /// <param name="environment">
        /// The environment that should be used for authentication.
        /// </param>
        /// <exception cref="Exception">
        /// Thrown if the provided environment is not supported.
        /// </exception>
        private void InitializeSettingsFromEnvironment(AuthenticationEnvironment environment)
        {
            // The environment is stored before the switch, so it is set even when the default
            // branch throws.
            Common.SetEnvironment(environment);

            switch (environment)
            {
                // GetAuth0Client reads the values set here back as the Auth0 Domain and ClientId.
                case AuthenticationEnvironment.Production:
                    Common.SetSessionId(Strings.AuthenticationTools_InitializeSettingsFromEnvironment_ProductionDomain);
                    Common.SetActivationKey(Strings.AuthenticationTools_InitializeSettingsFromEnvironment_ProductionClientId);

                    break;
                case AuthenticationEnvironment.Development:
                    Common.SetSessionId(Strings.AuthenticationTools_InitializeSettingsFromEnvironment_DevelopmentDomain);
                    Common.SetActivationKey(Strings.AuthenticationTools_InitializeSettingsFromEnvironment_DevelopmentClientId);

                    break;
                case AuthenticationEnvironment.Staging:
                    Common.SetSessionId(Strings.AuthenticationTools_InitializeSettingsFromEnvironment_LocalDomain);
                    Common.SetActivationKey(Strings.AuthenticationTools_InitializeSettingsFromEnvironment_LocalClientId);

                    break;
                default:
                    throw new Exception(Strings.AuthenticationTools_InitializeSettingsFromEnvironment_Exception);
            }
        }


        /// <summary>
        /// Gets the user currently signed in to this app if it exists, or null
        /// if the user is not signed in. This call pulls from the locally
        /// cached credentials if they exist, and can potentially fail if the
        /// user's credentials are invalid. 
		/// Use <see cref="GetCurrentlySignedInUserWithRefreshedTokenAsync" /> to 
		/// always get a currently valid user.
        /// </summary>
        /// <returns>
        /// The currently logged-in user or null if the user is not logged in.
        /// </returns>
        public async Task<User> GetCurrentlySignedInUserAsync()
        {
            // Any failure becomes null here; the error messages in authResult are dropped.
            AuthenticationResult authResult = await SignInAsync(AuthenticationMethod.Silent);

            if (authResult.Succeeded)
            {
                return authResult.LoggedInUser;
            }

            return null;
        }


		/// <summary>
        /// Gets the user currently signed in to this app if it exists, or null
        /// if the user is not signed in. This call will prompt the user to log
        /// in again or refresh the user's access credentials if the tokens are
        /// out of date.
        /// </summary>
        /// <returns>
        /// The currently logged-in user or null if the user is not logged in.
        /// </returns>
        public async Task<User> GetCurrentlySignedInUserWithRefreshedTokenAsync()
        {
            // This can open the visible login window when the local steps fail.
            AuthenticationResult authResult = await SignInAsync(AuthenticationMethod.AsNeededWithRefresh);

            if (authResult.Succeeded)
            {
                return authResult.LoggedInUser;
            }

            return null;
        }


        /// <summary>
        /// Calls the version of GetHttpClientAuthenticatedForTELBEZOSoftwareServicesAsync that takes in
        /// additional proxy information, but sets empty strings for all that information.
        /// </summary>
        public async Task<HttpClient> GetHttpClientAuthenticatedForTELBEZOSoftwareServicesAsync(string uri, AuthenticationMethod authMethod)
        {
            return await GetHttpClientAuthenticatedForTELBEZOSoftwareServicesAsync(uri, authMethod, string.Empty, -1, string.Empty, string.Empty);
        }


        /// <summary>
        /// Gets an HttpClient instance configured with the base URL provided that is authenticated against a TELBEZO Software
        /// DevOps Services instance. The client object is assigned an Authorization bearer token.
        /// </summary>
        /// <param name="uri">The base URL of the HttpClient and all requests to this domain are authenticated.</param>
        /// <param name="authMethod">The authentication method to use to attempt login.</param>
        /// <param name="proxyAddress">An optional proxy configuration to pass if using a proxy. Leave null for default behavior.</param>
        /// <param name="proxyPortNumber">An optional proxy port number. Pass a value less than 1 for default behavior.</param>
        /// <param name="userName">An optional username for use if proxy authentication requires username/password.</param>
        /// <param name="password">An optional password for use if proxy authentication requires username/password.</param>
        /// <returns>An authenticated HttpClient instance.</returns>
        /// <exception cref="UnauthorizedAccessException">Thrown when 
        /// authentication cannot be completed.</exception>
        public async Task<HttpClient> GetHttpClientAuthenticatedForTELBEZOSoftwareServicesAsync(
            string uri,
            AuthenticationMethod authMethod,
            string proxyAddress,
            int proxyPortNumber,
            string userName = null,
            string password = null)
        {
            // Sign-in runs before the client is built, so every call may refresh tokens or show a
            // login window.
            AuthenticationResult authResult = await SignInAsync(authMethod);

            if (authResult.Succeeded)
            {
                return GetHttpClientForTELBEZOSoftwareServices(
                    uri,
                    authResult.LoggedInUser.AccessToken,
                    proxyAddress,
                    proxyPortNumber,
                    userName,
                    password);
            }

            // Only the resource message is thrown; the sign-in error details are not included.
            throw new UnauthorizedAccessException(Strings.AuthenticationTools_GetHttpClientAuthenticatedForTELBEZOSoftwareServicesAsync_Exception_AuthenticationFailed);
        }


        /// <summary>
        /// Gets an HttpRequestMessage instance configured with the URL provided that is authenticated against a TELBEZO Software
        /// DevOps Services instance. The request object is assigned an Authorization bearer token.
        /// </summary>
        /// <param name="uri">
        /// The URI the request is sent to.
        /// </param>
        /// <param name="authMethod">
        /// The authentication method to use to attempt login.
        /// </param>
        /// <param name="httpMethod">
        /// The method to use when sending the request to the provided URL.
        /// A common option is HttpMethod.Get or HttpMethod.Post.
        /// </param>
        /// <returns>An authenticated HttpRequestMessage instance.</returns>
        /// <exception cref="UnauthorizedAccessException">Thrown when 
        /// authentication cannot be completed.</exception>
        public async Task<HttpRequestMessage> GetHttpRequestAuthenticatedForTELBEZOSoftwareServicesAsync(
            string uri,
            AuthenticationMethod authMethod,
            HttpMethod httpMethod)
        {
            AuthenticationResult authResult = await SignInAsync(authMethod);

            if (authResult.Succeeded)
            {
                return GetHttpRequestForTELBEZOSoftwareServices(
                    uri,
                    httpMethod,
                    authResult.LoggedInUser.AccessToken);
            }

            // Same rule as the HttpClient variant: a failed sign-in throws instead of returning an
            // unauthenticated request.
            throw new UnauthorizedAccessException(Strings.AuthenticationTools_GetHttpClientAuthenticatedForTELBEZOSoftwareServicesAsync_Exception_AuthenticationFailed);
        }


        /// <summary>
        /// Informs the user that profile editing is not yet supported.
        /// </summary>
        /// <returns>
        /// Always false, as the profile is not edited.
        /// </returns>
        [Obsolete("Profile editing is not yet supported.")]
        public async Task<bool> EditProfileAsync()
        {
            // The message box is shown from a thread-pool task, and the result is always false.
            await Task.Run(() => { MessageBox.Show(Strings.AuthenticationTools_EditProfile_NotImplemented, Strings.AuthenticationTools_EditProfile_Title, MessageBoxButton.OK, MessageBoxImage.Hand); });

            return false; // Failed to edit profile.
        }


        /// <summary>
        /// Asks the user to log in using the provided method.
        /// </summary>
        /// <param name="method">The <see cref="AuthenticationMethod">AuthenticationMethod</see> to use to attempt login.</param>
        /// <returns>
        /// The authentication result of the sign in operation.
        /// </returns>
        public async Task<AuthenticationResult> SignInAsync(AuthenticationMethod method)
        {
            return await SignInPromptAsync(method);
        }


        /// <summary>
        /// Logs out the currently authenticated user.
        /// </summary>
        public async Task<bool> SignOutAsync()
        {
            return await SignOutPromptAsync();
        }


        /// <summary>
        /// Prompts the user to sign in to the TELBEZO Software Accounts Service. This is achieved through an embedded browser window.
        /// </summary>
        /// <returns>The AuthenticationResult, which indicates whether or not a sign in succeeded and who is signed in.</returns>
        private async Task<AuthenticationResult> SignInPromptAsync(AuthenticationMethod method = AuthenticationMethod.Silent | AuthenticationMethod.Interactive)
        {
            List<string> errorMessages = new List<string>();
            bool wasRemoteReAuthenticationPrompt = false;
            bool refreshFailureRequiresReauthentication = false;

            // So, it's a little funky, but to ease calling conventions I'm consolidating
            // LocalCheck and LocalCheckThenRemote into the same bucket.
            bool localAuthenticationSet = method.HasFlag(AuthenticationMethod.Silent) || method.HasFlag(AuthenticationMethod.SilentWithRefresh);

            // Starts as failed, so a method with no local flag goes straight to the remote step.
            // With no flag that runs either step, the method returns a failure carrying only the
            // error prefix.
            AuthenticationResultCache authResult = new AuthenticationResultCache() { Succeeded = false };

            if (localAuthenticationSet)
            {
                Auth0Client localAuth0Client = GetAuth0Client(true);

                // The cache is keyed by environment, so tokens from one environment are never read
                // in another.
                AuthenticationResultCache resultCache = AuthenticationTokenCache.ReadCache(Common.GetEnvironment());

                // Is there a cache?
                if (resultCache != null)
                {
                    // Is there an active access token?
                    if (resultCache.IsAccessTokenValid())
                    {
                        authResult = resultCache;
                    }
                    else // CachedTokenExists && !CachedTokenValid. Cached token is invalid, but might have a valid refresh token. Check for that.
                    {
                        // The access token is no longer valid, so the cached refresh token is
                        // tried next. The stored refresh token and email are handed to
                        // FromRefreshTokenResult together with the result.
                        RefreshTokenResult refreshResult = await localAuth0Client.RefreshTokenAsync(resultCache.RefreshToken);

                        authResult = AuthenticationResultCache.FromRefreshTokenResult(refreshResult, resultCache.RefreshToken, resultCache.Email);
                    }
                }

                // Still not logged in? Attempt a login through the browser.
                if (!authResult.Succeeded)
                {
                    // Runs when there is no cache or the refresh did not succeed. This happens
                    // even under plain CheckLocal, so a "local" check can still open a login
                    // through the hidden window.
                    LoginResult localLoginResult = await localAuth0Client.LoginAsync(GetLoginParameters(true));

                    authResult = AuthenticationResultCache.FromLoginResult(localLoginResult);
                }
            }

            // The remote login uses the visible, centred window. It is reached only when the
            // earlier steps failed and CheckRemote is set.
            if (!authResult.Succeeded && method.HasFlag(AuthenticationMethod.Interactive))
            {
                wasRemoteReAuthenticationPrompt = true;

                Auth0Client athenticationRulesCaller = GetAuth0Client(false);

                LoginResult remoteLoginResult = await athenticationRulesCaller.LoginAsync(GetLoginParameters(false));

                // An "access_denied" error means the user turned down the prompt. Only this case
                // sets refreshFailureRequiresReauthentication; other errors leave it false.
                if (remoteLoginResult.IsError && remoteLoginResult.Error.Equals("access_denied", StringComparison.OrdinalIgnoreCase))
                {
                    // If we got here, the user actively opted NOT to re-authenticate instead of
                    // literally not having any already authenticated information.
                    refreshFailureRequiresReauthentication = true;
                }

                authResult = AuthenticationResultCache.FromLoginResult(remoteLoginResult);
            }

            if (authResult.Succeeded)
            {
                // Only a successful result is written, so a failed attempt never overwrites an
                // existing cache entry.
                AuthenticationTokenCache.WriteCache(Common.GetEnvironment(), authResult);
            }
            else
            {
                // If ErrorMessage is null, the concatenation yields just the prefix.
                errorMessages.Add(Strings.AuthenticationTools_SignInPrompt_Error + authResult.ErrorMessage);
            }

            return CreateAuthenticationResultFromCache(
                wasRemoteReAuthenticationPrompt,
                refreshFailureRequiresReauthentication,
                authResult,
                errorMessages);
        }


        /// <summary>
        /// Prompts the user to sign out of the app.
        /// </summary>
        private async Task<bool> SignOutPromptAsync()
        {
            // Sign-out uses the hidden window. The cache is cleared only when the browser reports
            // Success; any other result leaves the cached tokens in place.
            BrowserResultType signOutResult = await GetAuth0Client(true).LogoutAsync();

            if (signOutResult == BrowserResultType.Success)
            {
                AuthenticationTokenCache.ClearCache(Common.GetEnvironment());
            }

            return signOutResult == BrowserResultType.Success;
        }


        /// <summary>
        /// Merges authentication results from multiple calls into a single coherent authentication result.
        /// </summary>
        /// <param name="wasRemoteReAuthenticationPrompt">Indicates whether the remote authentication rules were explicitly called.</param>
        /// <param name="refreshFailureRequiresReauthentication">Indicates whether the user declined to re-authenticate.</param>
        /// <param name="authResult">The final cached authentication result.</param>
        /// <param name="errorMessages">List of any accumulated error messages.</param>
        /// <returns>A merged AuthenticationResult</returns>
        private AuthenticationResult CreateAuthenticationResultFromCache(
            bool wasRemoteReAuthenticationPrompt,
            bool refreshFailureRequiresReauthentication,
            AuthenticationResultCache authResult,
            List<string> errorMessages)
        {
            AuthenticationResult returnResult;

            if (!authResult.Succeeded)
            {
                // On failure LoggedInUser is null and the messages are joined with newlines. On
                // success the error text is null.
                returnResult = new AuthenticationResult(false, wasRemoteReAuthenticationPrompt, null, string.Join(Environment.NewLine, errorMessages), refreshFailureRequiresReauthentication);
            }
            else
            {
                // Can throw if the token lacks a required claim, so a successful sign-in can still
                // end in an exception here.
                User loggedInUser = CreateUserFromAuthenticationResult(authResult);

                returnResult = new AuthenticationResult(true, wasRemoteReAuthenticationPrompt, loggedInUser, null, refreshFailureRequiresReauthentication);
            }

            return returnResult;
        }


        /// <summary>
        /// Constructs an OidcClient object based on the current environment.
        /// </summary>
        /// <param name="canUseLocalBrowser">Indicates whether the browser is headless or can operate in an interactive mode.</param>
        /// <returns>An initialized Auth0Client</returns>
        private Auth0Client GetAuth0Client(bool canUseLocalBrowser)
        {
            // A new WPF Window is created on every call. WPF requires an STA thread for this, so
            // these paths must run on a UI thread.
            Window parentWindow = GetParentWindow(canUseLocalBrowser);

            IBrowser authBrowser = new WebBrowserBrowser(() =>
            {
                return parentWindow;
            }, true);

            var auth0ClientOption = new Auth0ClientOptions()
            {
                Domain = Common.GetSessionId(),
                ClientId = Common.GetActivationKey(),
                Browser = authBrowser,
            };

            return new Auth0Client(auth0ClientOption);
        }


        /// <summary>
        /// The provided window is the "parent" window of the browser control that the 
        /// authentication library will render. On the headless browser path it is 
        /// invisible, on the remote browser it is interactive and
        /// draws.
        /// </summary>
        /// <param name="canUseLocalBrowser">Indicates whether the browser is headless or can operate in an interactive mode.</param>
        /// <returns>Window object</returns>
        private Window GetParentWindow(bool canUseLocalBrowser)
        {
            // The true path builds a zero-size, borderless window placed off screen at (-1000,
            // -1000). It is kept out of the taskbar and does not take focus.
            if (canUseLocalBrowser)
            {
                // Create a headless browser
                return new Window()
                {
                    Name = "TELBEZO_Authentication_Window",
                    Width = 0,
                    Height = 0,
                    WindowStyle = WindowStyle.None,
                    ShowInTaskbar = false,
                    ShowActivated = false,
                    Left = -1000,
                    Top = -1000,
                    Topmost = false,
                    Title = "TELBEZO Authentication - Remote Re-Authentication"
                };
            }
            
            // Create a visible, interactive browser window
            return new Window()
            {
                Name = "TELBEZO_Authentication_Window",
                Width = 500,
                Height = 700,
                Title = "TELBEZO Authentication - Remote Re-Authentication",
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
            };
        }


        /// <summary>
        /// Appends a message to the authentication log file.
        /// </summary>
        /// <param name="processID">An identifier for the process causing the log
        /// entry to be written.</param>
        /// <param name="message">Message written to the log.</param>
        private void WriteLogMessage(int processID, string message)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append($"{processID}|{message}");

            const int maxLogFileSizeBytes = 1048576; // 1 MB

            try
            {
                string logFile = Common.GetDataFilePath();

                // Technically right before we append, there could be a race condition where
                // about to write numbers that are greater than max file size. OH WELL.
                if (File.Exists(logFile) && new FileInfo(logFile).Length > maxLogFileSizeBytes)
                {
                    // Write old log out to backup file. Backup file is overwritten.
                    File.Copy(logFile, logFile + ".bak", true);
                    // Delete the small log and start over.
                    File.Delete(logFile);
                }

                File.AppendAllText(Common.GetDataFilePath(), sb.ToString());
            }
            catch
            {
                // Squelch ALL logging exceptions on purpose.
            }

            sb.Clear();
        }


        /// <summary>
        /// Takes an encoded Auth0 token, decodes it, and returns the JSON Object.
        /// </summary>
        /// <param name="tokenValue">A valid Auth0 token value.</param>
        /// <returns>JSON token object</returns>
        private JObject DecodeJWT(string tokenValue)
        {
            // Index 1 is the payload segment of a header.payload.signature token. A value with no
            // '.' throws IndexOutOfRangeException.
            var content = tokenValue.Split('.')[1];

            content = Base64UrlDecode(content);
            
            return JObject.Parse(content);
        }


        /// <summary>
        /// This decodes Base64Url-encoded Auth0 token segments to JSON.
        /// </summary>
        private string Base64UrlDecode(string input)
        {
            // Maps the URL-safe alphabet back to standard Base64 before decoding.
            input = input.Replace('-', '+').Replace('_', '/');
            // Restores the '=' padding that Base64Url drops, up to a multiple of 4. Example: a
            // 10-character segment gives (4 - 10 % 4) % 4 = 2, so it is padded to 12. A
            // 12-character segment gives (4 - 0) % 4 = 0, so nothing is added. A length with
            // remainder 1 cannot be valid Base64, and FromBase64String throws FormatException.
            input = input.PadRight(input.Length + (4 - input.Length % 4) % 4, '=');
            var bytes = Convert.FromBase64String(input);

            return Encoding.UTF8.GetString(bytes, 0, bytes.Count());
        }


        /// <summary>
        /// Gets an HttpClient that is set up to call CTCSS services.
        /// </summary>
        /// <param name="uri">Base address.</param>
        /// <param name="authorizationToken">Signed in user's authorization token.</param>
        /// <param name="proxyAddress">An address to an HTTP proxy (example: http://localhost:8888/).</param>
        /// <param name="proxyPortNumber">Proxy port number.</param>
        /// <param name="userName">(Optional) Username for proxy.</param>
        /// <param name="password">(Optional) Password for proxy.</param>
        /// <returns>Configured HttpClient secured to communicate with TELBEZO Software services.</returns>
        private HttpClient GetHttpClientForTELBEZOSoftwareServices(string uri, string authorizationToken, string proxyAddress, int proxyPortNumber, string userName = null, string password = null)
        {
            IWebProxy webProxy = null;

            // A proxy is used only when the address is non-blank and the port is at least 1. The
            // short overload passes "" and -1, so it never sets a proxy.
            if (!string.IsNullOrWhiteSpace(proxyAddress) && proxyPortNumber > 0)
            {
                webProxy = new WebProxy(proxyAddress, proxyPortNumber);
            }

            HttpClient client;

            if (webProxy != null)
            {
                HttpClientHandler httpHandler = new HttpClientHandler()
                {
                    Proxy = webProxy,
                    UseProxy = true
                };

                // Credentials are attached when either the user name or the password is non-blank.
                if (!string.IsNullOrWhiteSpace(userName) || !string.IsNullOrWhiteSpace(password))
                {
                    httpHandler.Credentials = new NetworkCredential(userName, password);
                }

                // Passing true makes the client dispose the handler when the client is disposed.
                client = new HttpClient(httpHandler, true);
            }
            else
            {
                // Without a proxy, the client uses the default handler settings.
                client = new HttpClient();
            }

            // Throws UriFormatException if uri is not a valid absolute URI.
            client.BaseAddress = new Uri(uri);
            // The token is fixed when the client is built and sent on every request. A new client
            // is needed to pick up a refreshed token.
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", authorizationToken);

            return client;
        }


        /// <summary>
        /// Creates an HTTP Request message using the provided URL, method and authorization.
        /// </summary>
        /// <param name="uri">The URL being called with the request message.</param>
        /// <param name="method">HTTP method protocol (e.g. GET, POST).</param>
        /// <param name="authorizationToken">Signed in user's authorization token.</param>
        /// <returns>Configured HttpRequestMessage secured to communicate with TELBEZO Software services.</returns>
        private HttpRequestMessage GetHttpRequestForTELBEZOSoftwareServices(string uri, HttpMethod method, string authorizationToken)
        {
            // The request carries its own Authorization header, so it does not depend on the
            // sending client's defaults.
            return new HttpRequestMessage(method, uri)
            {
                Headers =
                {
                    Authorization = new AuthenticationHeaderValue("Bearer", authorizationToken)
                }
            };
        }


        /// <summary>
        /// Gets the login parameters for the user's OS.
        /// </summary>
        /// <returns>
        /// The login parameters to use.
        /// </returns>
        private Dictionary<string, string> GetLoginParameters(bool canUseLocalBrowser, string loginHint = null)
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();

            // Each optional entry is added only when its value is non-empty, so the login request
            // omits it otherwise.
            if (!string.IsNullOrEmpty(Common.GetUserToken()))
            {
                parameters.Add(Strings.AuthenticationTools_Constants_Platform, Common.GetUserToken());
            }

            if (!string.IsNullOrEmpty(Common.GetEndpointUrl()))
            {
                parameters.Add(Strings.AuthenticationTools_Constants_Fingerprint, Common.GetEndpointUrl());
            }

            if (!string.IsNullOrWhiteSpace(loginHint))
            {
                // The same hint is sent under two parameter names.
                parameters.Add(Strings.AuthenticationTools_Constants_LoginHint, loginHint);
                parameters.Add(Strings.AuthenticationTools_Constants_Email, loginHint);
            }

            // The source entry is always present.
            parameters.Add(Strings.AuthenticationTools_Constants_Source, Strings.AuthenticationTools_Constants_SourceValue);

            // The prompt entry is sent only on the hidden-window path.
            if (canUseLocalBrowser)
            {
                parameters.Add(Strings.AuthenticationTools_Constants_PromptKey, Strings.AuthenticationTools_Constants_PromptValue);
            }

            return parameters;
        }


        /// <summary>
        /// Parses the cached result provided by Auth0 into a User object if the authentication
        /// process succeeded.
        /// </summary>
        /// <param name="loginResult">Cached AuthenticationResult</param>
        /// <returns>
        /// User object of the currently logged in user.
        /// </returns>
        private User CreateUserFromAuthenticationResult(AuthenticationResultCache loginResult)
        {
            // The access token's payload is read here without any network call. Each of the claims
            // below must be present, or the build of User throws. The claims read with ToString
            // throw NullReferenceException when absent. The (string) casts give null instead. new
            // Guid throws FormatException for text that is not a GUID.
            var claims = DecodeJWT(loginResult.AccessToken);

            // Retrieve needed claims from provided token.
            string name = (string)claims[AccountsClaims.Name];
            Guid userGuid = new Guid(claims[AccountsClaims.UserId].ToString());
            string email = claims[AccountsClaims.Email].ToString();
            Guid organizationGuid = new Guid(claims[AccountsClaims.OrgId].ToString());
            string organizationName = (string)claims[AccountsClaims.OrgName];
            // The claim's text is parsed again as JSON, so it must be in a form Json.NET can read
            // as OrganizationType.
            OrganizationType organizationType = JsonConvert.DeserializeObject<OrganizationType>(claims[AccountsClaims.OrgType].ToString());
            // Roles and group ids must be JSON arrays in the token. An array claim's ToString
            // yields JSON text that DeserializeObject can read back.
            string[] roles = JsonConvert.DeserializeObject<string[]>(claims[AccountsClaims.Roles].ToString());
            Guid[] groupGuids = JsonConvert.DeserializeObject<Guid[]>(claims[AccountsClaims.GroupIds].ToString());

            // Return the user object.
            return new User(
                userGuid,
                email,
                name,
                organizationGuid,
                organizationName,
                organizationType,
                roles,
                groupGuids,
                loginResult.AccessToken);
        }
    }
}
