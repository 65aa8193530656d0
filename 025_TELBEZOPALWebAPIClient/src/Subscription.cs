/*
 * Fetches one subscription's details from a PAL Web API by GUID and returns the unwrapped item, or
 * null when the request fails.
 */
using System;
using System.Threading.Tasks;
using System.Net.Http;
using System.Net;

using Newtonsoft.Json;
using TELBEZO.PAL.WebApi;
using TELBEZO.PAL.Models;

namespace TELBEZO.PAL.WebAPIClient
{
    public static class Subscription
    {
        public static async Task<QrySubscriptionDTO> GetInfo(string palurl, Guid guid)
        {
            // OR-ing adds TLS 1.2 to the process-wide protocol set without disabling protocols
            // already enabled.
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;

            string subscriptionUrl = palurl + "/api/QuerySubscription/" + guid.ToString();
            try
            {
                using (var handler = new HttpClient())
                {
                    var response = await handler.GetAsync(subscriptionUrl, HttpCompletionOption.ResponseContentRead);
                    if (response.IsSuccessStatusCode)
                    {
                        string item = await response.Content.ReadAsStringAsync();
                        var result = JsonConvert.DeserializeObject<ItemMethodResult<QrySubscriptionDTO>>(item);
                        // Only the wrapped Item is returned; other fields of the result are
                        // dropped.
                        return result.Item;
                    }
                    else
                    {
                        return null;
                    }
                }
                
            }
            catch (HttpRequestException exception)
            {
                exception.InnerException.ToString();
                // Only HttpRequestException maps to null; other exceptions, including JSON errors,
                // reach the caller.
                return null;
            }
        }
    }
}
