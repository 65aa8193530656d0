// Replacement for Microsoft.Owin.Hosting.WebApp: starts an application on a URL. The startup class builds the pipeline
// in its Configuration(IAppBuilder) method; an HttpListener on the URL hands each request to it.
using System;
using System.Reflection;
using Owin;

namespace Microsoft.Owin.Hosting
{
    public static class WebApp
    {
        /// <summary>
        /// Creates TStartup, calls its Configuration with the app builder and listens on the URL (e.g.
        /// "http://localhost:5557") until the result is disposed.
        /// </summary>
        public static IDisposable Start<TStartup>(string url)
        {
            MethodInfo configuration = typeof(TStartup).GetMethod("Configuration", new[] { typeof(IAppBuilder) })
                ?? throw new EntryPointNotFoundException("No 'Configuration' method taking an IAppBuilder in " + typeof(TStartup).FullName + ".");
            var builder = new AppBuilder();
            configuration.Invoke(configuration.IsStatic ? null : Activator.CreateInstance(typeof(TStartup)), new object[] { builder });
            return new HttpListenerServer(url, builder.Handler);
        }
    }
}
