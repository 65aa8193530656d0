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
    }
}
