using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;

namespace TELBEZO.Forge.Client
{
    /// <summary>
    /// Sends one request to Configuration.BasePath + path and reads the answer as T.
    /// </summary>
    internal static class ApiClient
    {
        internal static ApiResponse<T> Call<T>(Configuration configuration, HttpMethod method, string path,
            IEnumerable<KeyValuePair<string, string>> query = null, HttpContent body = null)
        {
            string url = configuration.BasePath.TrimEnd('/') + path;
            List<KeyValuePair<string, string>> pairs = (query ?? Enumerable.Empty<KeyValuePair<string, string>>()).Where(p => p.Value != null).ToList();
            if (pairs.Count > 0)
            {
                url += "?" + string.Join("&", pairs.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value)));
            }

            using (var client = new HttpClient())
            using (var request = new HttpRequestMessage(method, url) { Content = body })
            {
                if (!string.IsNullOrEmpty(configuration.AccessToken))
                {
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", configuration.AccessToken);
                }

                HttpResponseMessage response = client.SendAsync(request).Result;
                string text = response.Content.ReadAsStringAsync().Result;
                int status = (int)response.StatusCode;
                if (status >= 400)
                {
                    throw new ApiException(status, $"Error calling {path}: {status} {text}");
                }

                var headers = response.Headers.ToDictionary(h => h.Key, h => string.Join(",", h.Value));
                T data = string.IsNullOrWhiteSpace(text) ? default(T) : JsonConvert.DeserializeObject<T>(text);
                return new ApiResponse<T>(status, headers, data);
            }
        }

        /// <summary>
        /// A filter list as the service takes it: the values joined by commas, or null when there are none.
        /// </summary>
        internal static string Join<TValue>(IEnumerable<TValue> values)
        {
            return values == null || !values.Any() ? null : string.Join(",", values);
        }
    }
}
