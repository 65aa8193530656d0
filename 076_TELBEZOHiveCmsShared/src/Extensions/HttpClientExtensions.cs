/*
 * Wraps HttpClient calls in JSON-oriented helpers for GET, HEAD, POST, PUT, PATCH and DELETE.
 * Request bodies are serialized with Newtonsoft.Json as UTF-8 "application/json". Responses are
 * then either checked with ValidateAsync or read with GetDataAsync. Every catch block hands the
 * exception to ValidateExceptionPattern, which rethrows on each path. So callers see a
 * WebException, a TaskCanceledException or the original error instead of a silent default. Several
 * typed overloads delegate to the untyped ones, so one failure can pass through two catch blocks.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace TELBEZO.Hive.Cms.Shared.Extensions
{
    public static class HttpClientExtensions
    {
        /// <summary>
        /// Sends DELETE and validates the response without reading a body.
        /// </summary>
        public static async Task DeleteJsonAsync(this HttpClient httpClient, string url)
        {
            try
            {
                var response = await httpClient.DeleteAsync(url);

                await response.ValidateAsync();
            }
            catch (Exception ex)
            {
                ValidateExceptionPattern(ex);
            }
        }

        /// <summary>
        /// Any failure from the send or from GetDataAsync is routed through
        /// ValidateExceptionPattern, which throws. The final default is returned only if control
        /// leaves the try without returning.
        /// </summary>
        public static async Task<T> GetJsonAsync<T>(this HttpClient httpClient, string url)
        {
            try
            {
                var response = await httpClient.GetAsync(url);

                return await response.GetDataAsync<T>();
            }
            catch (Exception ex)
            {
                ValidateExceptionPattern(ex);
            }

            return default;
        }

        /// <summary>
        /// Sends a GET that carries a JSON body, which GetAsync cannot do, so a raw
        /// HttpRequestMessage is built instead.
        /// </summary>
        public static async Task<T> GetJsonAsync<T>(this HttpClient httpClient, string url, object data)
        {
            // A null data object leaves the content null, so the request goes out with no body.
            HttpContent content = default;

            if (data != null)
            {
                content = new StringContent(JsonConvert.SerializeObject(data), Encoding.UTF8, "application/json");
            }

            HttpResponseMessage response = null;

            try
            {
                var request = new HttpRequestMessage(new HttpMethod("GET"), url) { Content = content };

                response = await httpClient.SendAsync(request);
            }
            catch (Exception ex)
            {
                ValidateExceptionPattern(ex);
            }

            // Only the send is inside the try, so exceptions raised while reading the response
            // reach the caller without being mapped by ValidateExceptionPattern.
            return await response.GetDataAsync<T>();
        }

        /// <summary>
        /// Maps a HEAD probe to a boolean. For example, status 200 gives true, 404 gives false, and
        /// any other code such as 500 falls through to the final false.
        /// </summary>
        public static async Task<bool> HeadAsync(this HttpClient httpClient, string url)
        {
            if (httpClient == null)
            {
                throw new ArgumentNullException(nameof(httpClient));
            }

            try
            {
                var request = new HttpRequestMessage(HttpMethod.Head, url);
                var response = await httpClient.SendAsync(request);

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    return true;
                }
                else if (response.StatusCode == HttpStatusCode.NotFound)
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                ValidateExceptionPattern(ex);
            }

            return false;
        }

        /// <summary>
        /// The untyped PatchJsonAsync already validates by default, so this overload only adds
        /// deserialization of the body into T.
        /// </summary>
        public static async Task<T> PatchJsonAsync<T>(this HttpClient httpClient, string url, object data)
        {
            try
            {
                var response = await httpClient.PatchJsonAsync(url, data);

                return await response.GetDataAsync<T>();
            }
            catch (Exception ex)
            {
                ValidateExceptionPattern(ex);
            }

            return default;
        }

        /// <summary>
        /// Passing validateResponse as false returns the raw response, so the caller can inspect
        /// non-success status codes itself.
        /// </summary>
        public static async Task<HttpResponseMessage> PatchJsonAsync(this HttpClient httpClient, string url, object data, bool validateResponse = true)
        {
            HttpContent content = default;

            if (data != null)
            {
                content = new StringContent(JsonConvert.SerializeObject(data), Encoding.UTF8, "application/json");
            }

            HttpResponseMessage response = null;

            try
            {
                // PATCH is built from a string rather than a predefined HttpMethod member.
                var request = new HttpRequestMessage(new HttpMethod("PATCH"), url) { Content = content };

                response = await httpClient.SendAsync(request);

                if (validateResponse)
                {
                    await response.ValidateAsync();
                }
            }
            catch (Exception ex)
            {
                ValidateExceptionPattern(ex);
            }

            return response;
        }

        /// <summary>
        /// Posts with no body by passing null data to the overload below.
        /// </summary>
        public static async Task<HttpResponseMessage> PostJsonAsync(this HttpClient httpClient, string url, bool validateResponse = true)
        {
            try
            {
                var response = await httpClient.PostJsonAsync(url, null, validateResponse);

                return response;
            }
            catch (Exception ex)
            {
                ValidateExceptionPattern(ex);
            }

            return default;
        }

        public static async Task<HttpResponseMessage> PostJsonAsync(this HttpClient httpClient, string url, object data, bool validateResponse = true)
        {
            if (httpClient == null)
            {
                throw new ArgumentNullException(nameof(httpClient));
            }

            // Declared outside the try so the response can be returned after the validation step.
            HttpResponseMessage responseMessage = default;

            try
            {
                HttpContent content = default;

                if (data != null)
                {
                    content = new StringContent(JsonConvert.SerializeObject(data), Encoding.UTF8, "application/json");
                }

                var response = await httpClient.PostAsync(url, content);

                // Assigned before validation, so the response object is already captured if
                // ValidateAsync throws.
                responseMessage = response;

                if (validateResponse)
                {
                    await response.ValidateAsync();
                }
            }
            catch (Exception ex)
            {
                ValidateExceptionPattern(ex);
            }

            return responseMessage;
        }

        public static async Task<T> PostJsonAsync<T>(this HttpClient httpClient, string url)
        {
            try
            {
                // Here default is a null object, so this resolves to the typed overload with data
                // and posts an empty body.
                var data = await httpClient.PostJsonAsync<T>(url, default);

                return data;
            }
            catch (Exception ex)
            {
                ValidateExceptionPattern(ex);
            }

            return default;
        }

        /// <summary>
        /// If an inner overload has already mapped an exception, this catch maps it again. An inner
        /// "VVC_WEB" WebException passes through unchanged, while a "VVC_API" TaskCanceledException
        /// is wrapped once more.
        /// </summary>
        public static async Task<T> PostJsonAsync<T>(this HttpClient httpClient, string url, object data)
        {
            try
            {
                var response = await httpClient.PostJsonAsync(url, data);

                return await response.GetDataAsync<T>();
            }
            catch (Exception ex)
            {
                ValidateExceptionPattern(ex);
            }

            return default;
        }

        public static async Task<T> PutJsonAsync<T>(this HttpClient httpClient, string url, object data)
        {
            try
            {
                var response = await httpClient.PutJsonAsync(url, data);

                return await response.GetDataAsync<T>();
            }
            catch (Exception ex)
            {
                ValidateExceptionPattern(ex);
            }

            return default;
        }

        /// <summary>
        /// Serialization happens outside the try, so a JsonConvert failure propagates without
        /// mapping.
        /// </summary>
        public static async Task<HttpResponseMessage> PutJsonAsync(this HttpClient httpClient, string url, object data, bool validateResponse = true)
        {
            HttpContent content = default;

            if (data != null)
            {
                content = new StringContent(JsonConvert.SerializeObject(data), Encoding.UTF8, "application/json");
            }

            HttpResponseMessage responseMessage = default;

            try
            {
                var response = await httpClient.PutAsync(url, content);

                responseMessage = response;

                if (validateResponse)
                {
                    await response.ValidateAsync();
                }
            }
            catch (Exception ex)
            {
                ValidateExceptionPattern(ex);
            }

            return responseMessage;
        }

        /// <summary>
        /// Throws on every path, so no caller continues after it.
        /// </summary>
        private static void ValidateExceptionPattern(Exception ex)
        {
            // SocketException for web requests
            if (ex is HttpRequestException &&
                ex.InnerException is WebException)
            {
                // The mapping needs all three levels: an HttpRequestException wrapping a
                // WebException that itself wraps a SocketException. An HttpRequestException
                // without that chain falls through to the final rethrow.
                if (ex.InnerException.InnerException is System.Net.Sockets.SocketException)
                {
                    // Throws WebException to separate logic for web requests vs API requests
                    throw new WebException("VVC_WEB", ex);
                }
            }
            // TaskCanceledException for API requests
            else if (ex is TaskCanceledException)
            {
                // Keeps the exception type but tags it with a distinct message and keeps the
                // original as the inner exception.
                throw new TaskCanceledException("VVC_API", ex);
            }

            // Rethrows everything that matches neither pattern.
            throw ex;
        }
    }
}
