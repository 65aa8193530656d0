using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web.Http;
using TELBEZO.RET.BIMAutomation.Services;
using TELBEZO.RET.BIMAutomation.Shared.Worksets;

namespace TELBEZO.RET.BIMAutomation.Api.Controllers.v1
{
    /// <summary>
    /// The update action is named Create and is told apart by HttpPut and its route.
    /// </summary>
    [RoutePrefix("api/v1/worksets")]
    public class WorksetsController : ApiController
    {
        private readonly WorksetService _worksetService;

        public WorksetsController()
        {
	        _worksetService = new WorksetService(App.RevitAddIn);
        }

        /// <summary>
        ///		Get the list of worksets in the Revit model
        /// </summary>
        /// <returns>List of worksets in the Revit model</returns>
        /// <description>Get the list of worksets in the Revit model</description>
        [HttpGet]
        [Route("")]
        public async Task<IHttpActionResult> Get()
        {
	        // This read goes through RevitTaskScheduler like the changes below.
	        var worksets = await RevitTaskScheduler.Run(() => _worksetService.Get());
	        return Ok(worksets);
        }

        /// <summary>
        ///		Create a new workset in the Revit model
        /// </summary>
        /// <returns>Workset</returns>
        /// <description>Create a new workset</description>
        [HttpPost]
        [Route("")]
        public async Task<IHttpActionResult> Create([FromBody]CreateWorksetRequest request)
        {
	        // The created workset returned by the service is sent back as the body.
	        var worksets = await RevitTaskScheduler.Run(() => _worksetService.Create(request));
	        return Ok(worksets);
        }

        /// <summary>
        ///		Update the workset in the Revit model
        /// </summary>
        /// <param name="id">The id of the workset</param>
        /// <description>Update the workset</description>
        [HttpPut]
        [Route("{id:long}")]
        public async Task<IHttpActionResult> Create([FromUri]long id, [FromBody]UpdateWorksetRequest request)
        {
	        // A PUT to the id route updates the workset from the body.
	        await RevitTaskScheduler.Run(() => _worksetService.Update(id, request));
	        return Ok();
        }

        /// <summary>
        ///		Delete the workset in the Revit model
        /// </summary>
        /// <param name="id">The id of the workset</param>
        /// <description>Delete the workset</description>
        [HttpDelete]
        [Route("{id:long}")]
        public async Task<IHttpActionResult> Delete([FromUri]long id)
        {
	        // Deletes the workset with the given numeric id and returns an empty 200.
	        await RevitTaskScheduler.Run(() => _worksetService.Delete(id));
	        return Ok();
        }

        /// <summary>
        ///		Set the workset as active in the Revit model 
        /// </summary>
        /// <param name="id">The id of the workset</param>
        /// <description>Set the workset as active</description>
        [HttpPut]
        [Route("{id:long}/activate")]
        public async Task<IHttpActionResult> SetActive([FromUri]long id)
        {
	        // Activation is a PUT to its own sub route, separate from the general update.
	        await RevitTaskScheduler.Run(() => _worksetService.SetActive(id));
	        return Ok();
        }
    }
}
