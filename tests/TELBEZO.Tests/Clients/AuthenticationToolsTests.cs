using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using TELBEZO.Authentication;
using TELBEZO.Authentication.Enumerations;
using TELBEZO.Stubs.Services;
using Xunit;
using User = TELBEZO.Authentication.Data.User;

namespace TELBEZO.Tests.Clients
{
    /// <summary>
    /// AuthenticationTools signs in through a WPF window hosting the browser, which does not run under
    /// Mono; these tests cover what its sign-in rests on below that window.
    /// </summary>
    public class AuthenticationToolsTests
    {
        // The authorization key is a hidden string; its stand-in text is its id.
        private const string Key = "1590";

        internal static JObject Account => JObject.Parse(@"{ ""id"": ""8d5e0f4e-1111-4a4a-9c9c-000000000001"", ""email"": ""ada@example.com"",
            ""name"": ""Ada"", ""orgId"": ""8d5e0f4e-2222-4a4a-9c9c-000000000002"", ""orgName"": ""Example Org"", ""orgType"": 1,
            ""roles"": [ ""Admin"" ], ""groupIds"": [ ""8d5e0f4e-3333-4a4a-9c9c-000000000003"" ] }");

        private static Type Internal(string name) => typeof(AuthenticationTools).Assembly.GetType("TELBEZO.Authentication." + name, true);

        [Fact]
        public void AWrongAuthorizationKeyIsRefused()
        {
            Assert.Throws<UnauthorizedAccessException>(() => new AuthenticationTools("not the key", AuthenticationEnvironment.Production));
        }

        [Fact]
        public async Task TheUserIsReadFromTheTokenTheSignInServiceIssued()
        {
            using (var service = new SignInService(new JObject { ["account"] = Account }).Start())
            using (var http = new HttpClient())
            {
                var answer = JObject.Parse(await (await http.PostAsync(service.Url + "oauth/token",
                    new FormUrlEncodedContent(new Dictionary<string, string> { { "grant_type", "login" } }))).Content.ReadAsStringAsync());
                var cache = new AuthenticationResultCache { Succeeded = true, AccessToken = (string)answer["access_token"] };
                var tools = new AuthenticationTools(Key, AuthenticationEnvironment.Production);

                var user = (User)typeof(AuthenticationTools).GetMethod("CreateUserFromAuthenticationResult", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(tools, new object[] { cache });

                Assert.Equal("ada@example.com", user.Email);
                Assert.Equal("Ada", user.DisplayName);
                Assert.Equal(new Guid("8d5e0f4e-2222-4a4a-9c9c-000000000002"), user.OrganizationId);
                Assert.Equal(new[] { "Admin" }, user.OrganizationRoles);
                Assert.Equal(new[] { new Guid("8d5e0f4e-3333-4a4a-9c9c-000000000003") }, user.GroupIds);
                Assert.Equal(cache.AccessToken, user.AccessToken);
            }
        }

        [Fact]
        public void TheTokenCacheKeepsEachEnvironmentApartAndIsClearedAtSignOut()
        {
            Type tokenCache = Internal("AuthenticationTokenCache");
            Func<AuthenticationEnvironment, AuthenticationResultCache> read = env =>
                (AuthenticationResultCache)tokenCache.GetMethod("ReadCache", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { env });
            // The cache lives in the user's local data folder; under Mono that folder follows XDG_DATA_HOME.
            string home = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string oldHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", home);
            var cached = new AuthenticationResultCache { Succeeded = true, AccessToken = "a.b.c", RefreshToken = "r1", Email = "ada@example.com", Expiration = DateTime.UtcNow.AddHours(1) };

            tokenCache.GetMethod("WriteCache", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { AuthenticationEnvironment.Staging, cached });
            try
            {
                AuthenticationResultCache back = read(AuthenticationEnvironment.Staging);
                Assert.Null(read(AuthenticationEnvironment.Production));
                Assert.Equal("r1", back.RefreshToken);
                Assert.Equal("ada@example.com", back.Email);
                Assert.True((bool)typeof(AuthenticationResultCache).GetMethod("IsAccessTokenValid", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(back, null));
            }
            finally
            {
                AuthenticationTokenCacheClear(tokenCache, AuthenticationEnvironment.Staging);
            }
            Assert.Null(read(AuthenticationEnvironment.Staging));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", oldHome);
            System.IO.Directory.Delete(home, true);
        }

        private static void AuthenticationTokenCacheClear(Type tokenCache, AuthenticationEnvironment env)
        {
            tokenCache.GetMethod("ClearCache", BindingFlags.Static | BindingFlags.Public).Invoke(null, new object[] { env });
        }

        [Fact]
        public void AnExpiredAccessTokenIsNotValid()
        {
            var expired = new AuthenticationResultCache { Expiration = DateTime.UtcNow.AddMinutes(-1) };
            Assert.False((bool)typeof(AuthenticationResultCache).GetMethod("IsAccessTokenValid", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(expired, null));
        }
    }
}
