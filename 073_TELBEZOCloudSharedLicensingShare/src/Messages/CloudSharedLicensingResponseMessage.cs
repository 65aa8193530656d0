/*
 * Builds an HTTP response from a status code and a string that becomes its body.
 */
using System.Net;
using System.Net.Http;

namespace TELBEZO.CloudSharedLicensing.Shared.Messages
{
    public class CloudSharedLicensingResponseMessage
    {
        public HttpResponseMessage GetHttpResponseMessage(HttpStatusCode statuscode, string stringContent)
        {
            var httpResponseMessage = new HttpResponseMessage(statuscode);

            // StringContent with no encoding or media type uses its defaults, UTF-8 text/plain.
            httpResponseMessage.Content = new StringContent(stringContent);

            return httpResponseMessage;
        }
    }
}
