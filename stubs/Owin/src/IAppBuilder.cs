// Replacement for OWIN's Owin.IAppBuilder: the application's pipeline as its startup class builds it.
namespace Owin
{
    public interface IAppBuilder
    {
        /// <summary>Adds a stage to the pipeline; here a stage is an HttpMessageHandler that answers the requests.</summary>
        IAppBuilder Use(object middleware, params object[] args);
    }
}
