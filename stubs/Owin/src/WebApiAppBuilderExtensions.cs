// Replacement for Microsoft.AspNet.WebApi.Owin's Owin.WebApiAppBuilderExtensions: Web API as the pipeline's stage.
using System;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Dispatcher;

namespace Owin
{
    public static class WebApiAppBuilderExtensions
    {
        /// <summary>
        /// Answers the requests with Web API's own server over the configuration. Web API looks for controllers in every
        /// loaded assembly; under Mono, types that name WPF (the add-ins' shared libraries hold some) can't load, so the
        /// search passes over them, as Web API passes over assemblies it can't read.
        /// </summary>
        public static IAppBuilder UseWebApi(this IAppBuilder builder, HttpConfiguration configuration)
        {
            configuration.Services.Replace(typeof(IHttpControllerTypeResolver), new DefaultHttpControllerTypeResolver(IsController));
            return builder.Use(new HttpServer(configuration));
        }

        /// <summary>Web API's own test: a public, concrete class named "...Controller" that is an IHttpController.</summary>
        private static bool IsController(Type type)
        {
            try
            {
                return type != null && type.IsClass && type.IsVisible && !type.IsAbstract && typeof(IHttpController).IsAssignableFrom(type)
                    && type.Name.EndsWith("Controller", StringComparison.OrdinalIgnoreCase) && type.Name.Length > "Controller".Length;
            }
            catch (TypeLoadException)
            {
                return false;
            }
        }
    }
}
