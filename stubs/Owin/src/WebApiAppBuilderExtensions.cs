// Replacement for Microsoft.AspNet.WebApi.Owin's Owin.WebApiAppBuilderExtensions: Web API as the pipeline's stage.
using System.Web.Http;

namespace Owin
{
    public static class WebApiAppBuilderExtensions
    {
        /// <summary>Answers the requests with Web API's own server over the configuration.</summary>
        public static IAppBuilder UseWebApi(this IAppBuilder builder, HttpConfiguration configuration)
        {
            return builder.Use(new HttpServer(configuration));
        }
    }
}
