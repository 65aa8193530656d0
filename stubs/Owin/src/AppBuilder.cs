// Replacement for OWIN's app builder (Owin.Builder.AppBuilder): keeps the handler the startup class adds.
using System;
using System.Net.Http;
using Owin;

namespace Microsoft.Owin.Hosting
{
    internal class AppBuilder : IAppBuilder
    {
        /// <summary>The stage that answers the requests; none when the startup class added none.</summary>
        internal HttpMessageHandler Handler { get; private set; }

        public IAppBuilder Use(object middleware, params object[] args)
        {
            Handler = middleware as HttpMessageHandler
                ?? throw new NotSupportedException("Only an HttpMessageHandler can be used as a stage here.");
            return this;
        }
    }
}
