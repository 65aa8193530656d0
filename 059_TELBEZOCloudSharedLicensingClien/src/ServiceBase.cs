using System;
using System.Net.WebSockets;
using System.Runtime.CompilerServices;

namespace TELBEZO.CloudSharedLicensing.Client
{
    public abstract class ServiceBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ServiceBase()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void HandleSocketException(Exception ex)
        {
            // Only WebSocketException is translated. For any other exception this returns normally
            // and the caller decides what to throw.
            if (ex is WebSocketException)
            {
                throw new WebSocketException("The service is currently unavailable. Please try again shortly.", ex);
            }
        }

        /// <summary>
        /// A JSON client for the base address that the caller's settings give (the end point URL
        /// form of the clients, used by TELBEZO.Licensing.Client).
        /// </summary>
        protected static System.Net.Http.HttpClient CreateClient(Uri baseAddress)
        {
            var client = new System.Net.Http.HttpClient { BaseAddress = baseAddress };
            client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
            return client;
        }
    }
}
