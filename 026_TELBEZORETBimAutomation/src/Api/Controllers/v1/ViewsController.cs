using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web.Http;
using TELBEZO.RET.BIMAutomation.Services;
using TELBEZO.RET.BIMAutomation.Shared.Views;

namespace TELBEZO.RET.BIMAutomation.Api.Controllers.v1
{
    /// <summary>
    /// The plain GET lists only floor plans and 3D views, not every view in the model.
    /// </summary>
    [RoutePrefix("api/v1/views")]
    public class ViewsController : ApiController
    {
        private readonly ViewService _viewService;

        public ViewsController()
        {
	        _viewService = new ViewService(App.RevitAddIn);
        }

        /// <summary>
        ///		Get the list of views in the Revit model
        /// </summary>
        /// <returns>List of views in the Revit model</returns>
        /// <description>Get the list of views in the Revit model</description>
        [HttpGet]
        [Route("")]
        public async Task<IHttpActionResult> Get()
        {
	        // Only floor plan and 3D views are returned, which matches the two create routes
	        // below.
	        var views = await RevitTaskScheduler.Run(() => _viewService.GetAllFloorPlansAndThreeDViews());
	        return Ok(views);
        }

        /// <summary>
        ///		Get the list of view templates in the Revit model
        /// </summary>
        /// <returns>List of views templates in the Revit model</returns>
        /// <description>Get the list of views templates in the Revit model</description>
        [HttpGet]
        [Route("templates")]
        public async Task<IHttpActionResult> GetViewTemplates()
        {
	        // Templates come from a separate route so the main listing stays limited to floor
	        // plans and 3D views.
	        var views = await RevitTaskScheduler.Run(() => _viewService.GetAllViewTemplates());
	        return Ok(views);
        }

        /// <summary>
        ///		Create a new floor plan view in the Revit model
        /// </summary>
        /// <returns>Newly created floor plan view in the Revit model</returns>
        /// <description>Create a new floor plan view</description>
        [HttpPost]
        [Route("floor-plan")]
        public async Task<IHttpActionResult> Create([FromBody]CreateFloorPlanViewRequest request)
        {
	        // Both create overloads are named Create; the floor-plan and 3D routes pick the one
	        // that runs.
	        var view = await RevitTaskScheduler.Run(() => _viewService.CreateFloorPlanView(request));
	        return Ok(view);
        }

        /// <summary>
        ///		Create a new 3D view in the Revit model
        /// </summary>
        /// <returns>Newly created 3D view in the Revit model</returns>
        /// <description>Create a new 3D view</description>
        [HttpPost]
        [Route("3D")]
        public async Task<IHttpActionResult> Create([FromBody]Create3DViewRequest request)
        {
	        // The 3D route segment is uppercase and must match what callers send.
	        var view = await RevitTaskScheduler.Run(() => _viewService.Create3DView(request));
	        return Ok(view);
        }
        
        /// <summary>
        ///		Update the view
        /// </summary>
        /// <param name="id">The id of the view</param>
        /// <description>Update the view</description>
        [HttpPut]
        [Route("{id:long}")]
        public async Task<IHttpActionResult> Update([FromUri]long id, [FromBody]UpdateViewRequest request)
        {
	        // The update runs through the scheduler, and a failure reaches the caller instead of
	        // an empty 200.
	        await RevitTaskScheduler.Run(() => _viewService.Update(id, request));
	        return Ok();
        }

        /// <summary>
        ///		Delete the view
        /// </summary>
        /// <param name="id">The id of the view</param>
        /// <description>Delete the view</description>
        [HttpDelete]
        [Route("{id:long}")]
        public async Task<IHttpActionResult> Delete([FromUri]long id)
        {
	        // Removal by numeric id waits on the scheduler before it answers.
	        await RevitTaskScheduler.Run(() => _viewService.Delete(id));
	        return Ok();
        }
    }
}
