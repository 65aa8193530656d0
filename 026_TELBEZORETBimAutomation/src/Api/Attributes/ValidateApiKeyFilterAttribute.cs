/*
 * Admits a request only when its query string holds exactly one apiKey value that parses as a GUID
 * and either equals the key cached in the process-wide MemoryCache or passes the injected
 * validator. A validated key is cached for one hour under the same name, replacing any earlier
 * one, so one key is remembered at a time. Every rejection sets a 401 response, and validator
 * exceptions are also logged.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Runtime.Caching;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;

namespace TELBEZO.RET.BIMAutomation.Api.Attributes
{
    public class ValidateApiKeyFilterAttribute : AuthorizationFilterAttribute
    {
        private readonly BimAutomationApiKeyValidator _apiKeyValidator;
        /// <summary>
        /// Names both the query parameter and the cache entry.
        /// </summary>
        private const string ApiKey = "apiKey";
        
        public ValidateApiKeyFilterAttribute(BimAutomationApiKeyValidator apiKeyValidator)
        {
            _apiKeyValidator = apiKeyValidator;
        }

        public override async Task OnAuthorizationAsync(HttpActionContext actionContext, CancellationToken cancellationToken)
        {
            var response = new HttpResponseMessage(HttpStatusCode.Unauthorized);
            
            var queryNameValuePairs = HttpUtility.ParseQueryString(actionContext.Request.RequestUri.Query);

            var apiKeys = queryNameValuePairs.GetValues(ApiKey);

            // A repeated parameter, such as ?apiKey=a&apiKey=b, yields two values and is rejected
            // like a missing one.
            if (apiKeys == null || apiKeys.Length != 1)
            {
                actionContext.Response = response;
                return;
            }
            
            var apiKeyStr = apiKeys[0];

            if (string.IsNullOrWhiteSpace(apiKeyStr) || !Guid.TryParse(apiKeyStr, out var apiKey))
            {
                actionContext.Response = response;
                return;
            }

            ObjectCache cache = MemoryCache.Default;
            
            // If the cached key differs from the request's key, the request goes on to the
            // validator instead of being rejected.
            if (cache.Contains(ApiKey))
            {
                var apiKeyCache = Guid.Parse(cache.Get(ApiKey).ToString());
            
                if (apiKey == apiKeyCache)
                {
                    return;
                }
            }

            try
            {
                if (!await _apiKeyValidator.IsValidAsync(apiKey.ToString()))
                {
                    actionContext.Response = response;
                    return;
                }
            
                cache.Set(ApiKey, apiKey, DateTimeOffset.Now.AddHours(1));
            }
            catch (Exception e)
            {
                actionContext.Response = response;
                App.RevitAddIn.FileLogger.LogError($"Error validating the BIM Automation API key - {e}");
            }
        }
    }
}
