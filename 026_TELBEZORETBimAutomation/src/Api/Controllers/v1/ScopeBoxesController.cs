using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web.Http;
using TELBEZO.RET.BIMAutomation.Services;
using TELBEZO.RET.BIMAutomation.Shared.ScopeBoxes;

namespace TELBEZO.RET.BIMAutomation.Api.Controllers.v1
{
    /// <summary>
    /// Ids in these routes are limited to long values by the route constraint.
    /// </summary>
    [RoutePrefix("api/v1/scope-boxes")]
    public class ScopeBoxesController : ApiController
    {
        private readonly ScopeBoxService _scopeBoxService;

        /// <summary>
        /// A new ScopeBoxService wraps the shared add-in for each request.
        /// </summary>
        public ScopeBoxesController()
        {
	        _scopeBoxService = new ScopeBoxService(App.RevitAddIn);
        }

        /// <summary>
        ///		Get the list of scope boxes in the Revit model
        /// </summary>
        /// <returns>List of scope boxes in the Revit model</returns>
        /// <description>Get the list of scope boxes in the Revit model</description>
        [HttpGet]
        [Route("")]
        public async Task<IHttpActionResult> Get()
        {
	        var scopeBoxes = await RevitTaskScheduler.Run(() => _scopeBoxService.GetAll());
	        return Ok(scopeBoxes);
        }

        /// <summary>
        ///		Create a scope box copy
        /// </summary>
        /// <description>Create a scope box copy</description>
        [HttpPost]
        [Route("{id:long}/copy")]
        public async Task<IHttpActionResult> Create([FromUri]long id, [FromBody]CopyScopeBoxRequest request)
        {
	        // The copy action is named Create but calls Copy on the scope box given by id, with
	        // the options taken from the body.
	        await RevitTaskScheduler.Run(() => _scopeBoxService.Copy(id, request));
	        return Ok();
        }
        
        /// <summary>
        ///		Delete the scope box
        /// </summary>
        /// <param name="id">The id of the scope box</param>
        /// <description>Delete the scope box</description>
        [HttpDelete]
        [Route("{id:long}")]
        public async Task<IHttpActionResult> Delete([FromUri]long id)
        {
	        // Removal runs through the scheduler, and the response waits for it.
	        await RevitTaskScheduler.Run(() => _scopeBoxService.Delete(id));
	        return Ok();
        }
    }
}
