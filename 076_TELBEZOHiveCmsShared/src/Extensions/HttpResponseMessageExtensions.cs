/*
 * Turns an HttpResponseMessage into either deserialized data or an exception. GetDataAsync first
 * awaits ValidateAsync, which throws on a non-success status, then reads the body and deserializes
 * it as JSON into T. On failure, a body that parses as TelbezoApiError becomes a HiveCmsException.
 * Otherwise the raw text becomes an HttpException carrying the status code.
 */
using TELBEZO.Client.Shared.Models;
using TELBEZO.Hive.Cms.Shared.Exceptions;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;

namespace TELBEZO.Hive.Cms.Shared.Extensions
{
    public static class HttpResponseMessageExtensions
    {
        public static async Task ValidateAsync(this HttpResponseMessage httpResponseMessage)
        {
            if (httpResponseMessage == null)
            {
                throw new ArgumentNullException(nameof(httpResponseMessage));
            }

            if (httpResponseMessage.IsSuccessStatusCode == false)
            {
                var errorObject = await httpResponseMessage.Content.ReadAsStringAsync();
                TelbezoApiError error = null;
                // A body that is not valid JSON leaves error null, so it falls through to the
                // HttpException path.
                try
                {
                    error = JsonConvert.DeserializeObject<TelbezoApiError>(errorObject);
                }
                catch { }

                if (error == null)
                {
                    if (string.IsNullOrWhiteSpace(errorObject))
                    {
                        errorObject = "Unhandled Exception";
                    }
                    throw new HttpException((int)httpResponseMessage.StatusCode, errorObject);
                }
                else
                {
                    // ExceptionDetails becomes the message of the inner exception.
                    throw new HiveCmsException(error.Message, new Exception(error.ExceptionDetails));
                }
            }
        }

        public static async Task<T> GetDataAsync<T>(this HttpResponseMessage response)
        {
            if (response == null)
            {
                throw new ArgumentNullException(nameof(response));
            }
            await response.ValidateAsync();

            var result = await response.Content.ReadAsStringAsync();
            return JsonConvert.DeserializeObject<T>(result);
        }
    }
}
