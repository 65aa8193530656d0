/*
 * Authorises requests by the apiKey query parameter: it must parse as a GUID and pass
 * BimAutomationApiKeyValidator, unless it equals the one key held in the memory cache. Any failure
 * sets a 401 result and skips the action; only success calls next.
 */
using System;
using System.Threading.Tasks;
using TELBEZO.Client.Shared.Models;
using TELBEZO.RET.BIMAutomation.Services;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.Extensions.Caching.Memory;

namespace TELBEZO.RET.BIMAutomation.Api.Attributes;

public class ValidateApiKeyFilterAttribute : ActionFilterAttribute
{
    /// <summary>
    /// Used both as the query parameter name and as the cache entry key, so only one key is cached
    /// at a time.
    /// </summary>
    private const string ApiKey = "apiKey";
    private readonly IMemoryCache _memoryCache;
    private readonly BimAutomationApiKeyValidator _apiKeyValidator;

    public ValidateApiKeyFilterAttribute(IMemoryCache memoryCache,
        BimAutomationApiKeyValidator apiKeyValidator)
    {
        _memoryCache = memoryCache;
        _apiKeyValidator = apiKeyValidator;
    }

    public override async Task OnActionExecutionAsync(ActionExecutingContext context,
        ActionExecutionDelegate next)
    {
        var unauthorisedResult = new UnauthorizedResult();

        var nameValueCollection =
            System.Web.HttpUtility.ParseQueryString(context.HttpContext.Request.QueryString.ToString());

        string apiKey = nameValueCollection.Get(ApiKey);

        // For example "abc" fails Guid.TryParse and never reaches the validator.
        if (string.IsNullOrWhiteSpace(apiKey) || !Guid.TryParse(apiKey, out _))
        {
            context.Result = unauthorisedResult;
            return;
        }

        // A different valid key overwrites the cached one, so each new key costs a validator call.
        if (!_memoryCache.TryGetValue(ApiKey, out string cachedValue) || apiKey != cachedValue)
        {
            try
            {
                if (!await _apiKeyValidator.IsValidAsync(apiKey))
                {
                    context.Result = unauthorisedResult;
                    return;
                }

                _memoryCache.Set(ApiKey, apiKey, DateTimeOffset.Now.AddHours(1));
            }
            catch (Exception)
            {
                context.Result = unauthorisedResult;
                return;
            }
        }

        await next.Invoke();
    }
}
