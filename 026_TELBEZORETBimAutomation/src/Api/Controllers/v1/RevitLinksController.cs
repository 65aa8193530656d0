using System.Collections.Generic;
using System.Web.Http;
using TELBEZO.RET.BIMAutomation.Services;
using TELBEZO.RET.BIMAutomation.Shared.RevitLinks;

namespace TELBEZO.RET.BIMAutomation.Api.Controllers.v1
{
    /// <summary>
    /// The {id:long} constraint means only numeric ids reach these actions, and any other segment
    /// does not match the route.
    /// </summary>
    [RoutePrefix("api/v1/revit-links")]
    public class RevitLinksController : ApiController
    {
        private readonly RevitLinkService _revitLinkService;

        public RevitLinksController()
        {
	        _revitLinkService = new RevitLinkService(App.RevitAddIn);
        }

        /// <summary>
        ///		Get the list of Revit links in the Revit model
        /// </summary>
        /// <returns>List of Revit links in the Revit model</returns>
        /// <description>Get the list of Revit links in the Revit model</description>
        [HttpGet]
        [Route("")]
        public async System.Threading.Tasks.Task<IHttpActionResult> Get()
        {
	        // Reading the links goes through RevitTaskScheduler, the same as the reload and delete
	        // actions below.
	        var links = await RevitTaskScheduler.Run(() => _revitLinkService.GetAll());
	        return Ok(links);
        }

        /// <summary>
        ///		Reload the Revit link
        /// </summary>
        /// <param name="id">The id of the Revit link</param>
        /// <description>Reload the Revit link</description>
        [HttpPost]
        [Route("{id:long}/reload")]
        public async System.Threading.Tasks.Task<IHttpActionResult> Reload([FromUri]long id)
        {
	        // Reload returns no body, and success is an empty 200 once the scheduled work
	        // finishes.
	        await RevitTaskScheduler.Run(() => _revitLinkService.Reload(id));
	        return Ok();
        }

        /// <summary>
        ///		Reload the Revit link from another location
        /// </summary>
        /// <param name="id">The id of the Revit link</param>
        /// <returns>Result indicating if the link was loaded</returns>
        /// <description>Reload the Revit link from another location</description>
        [HttpPost]
        [Route("{id:long}/load-from")]
        public async System.Threading.Tasks.Task<IHttpActionResult> Reload([FromUri]long id, RevitLinkLoadFromRequest request)
        {
	        // This Reload overload takes the request from the body by default, being a complex
	        // type, and returns the service result so the caller can see whether the link loaded.
	        var result = await RevitTaskScheduler.Run(() => _revitLinkService.ReloadFrom(id, request));
	        return Ok(result);
        }

        /// <summary>
        ///		Delete the Revit link
        /// </summary>
        /// <param name="id">The id of the Revit link</param>
        /// <description>Delete the Revit link</description>
        [HttpDelete]
        [Route("{id:long}")]
        public async System.Threading.Tasks.Task<IHttpActionResult> Delete([FromUri]long id)
        {
	        // Deletes by numeric id through the scheduler, with no body in the response.
	        await RevitTaskScheduler.Run(() => _revitLinkService.Delete(id));
	        return Ok();
        }
    }
}
