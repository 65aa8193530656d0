using System;
using System.Collections.Generic;
using System.Web.Http;
using TELBEZO.RET.BIMAutomation.Services;
using TELBEZO.RET.BIMAutomation.Shared.Projects;

namespace TELBEZO.RET.BIMAutomation.Api.Controllers.v1
{
    /// <summary>
    /// Routes here are attribute routes under api/v1/projects, so two actions with the same C# name
    /// are told apart only by their route strings.
    /// </summary>
    [RoutePrefix("api/v1/projects")]
    public class ProjectsController : ApiController
    {
        private readonly ProjectService _projectService;

        /// <summary>
        /// A new service is built for each request, while App.RevitAddIn is the one shared add-in
        /// instance that all controllers hand to their services.
        /// </summary>
        public ProjectsController()
        {
	        _projectService = new ProjectService(App.RevitAddIn);
        }

        /// <summary>
        ///		Get the active Revit project
        /// </summary>
        /// <returns>Revit project</returns>
        /// <description>Get the active Revit project</description>
        [HttpGet]
        [Route("active")]
        public IHttpActionResult Get()
        {
	        // Like the write actions, this read is sent through RevitTaskScheduler and the request
	        // thread waits for it.
	        var project = RevitTaskScheduler.Run(() => _projectService.GetActive()).GetAwaiter().GetResult();

	        return Ok(project);
        }

        /// <summary>
        ///		Get the list of open Revit projects
        /// </summary>
        /// <returns>List of open Revit projects</returns>
        /// <description>Get the list of open Revit projects</description>
        [HttpGet]
        [Route("")]
        public IHttpActionResult GetAll()
        {
	        // Also sent through RevitTaskScheduler, like the active project
	        // lookup.
	        var documents = RevitTaskScheduler.Run(() => _projectService.GetDocuments()).GetAwaiter().GetResult();
	        return Ok(documents);
        }

        /// <summary>
        ///		Open a Revit project
        /// </summary>
        /// <param name="request">A local or BIM 360 Team project request</param>
        /// <description>Open a Revit project</description>
        [HttpPost]
        [Route("open")]
        public async System.Threading.Tasks.Task<IHttpActionResult> Open([FromBody] OpenLocalOrServerProjectRequest request)
        {
	        // Opening a model goes through RevitTaskScheduler, and the response waits until the
	        // scheduled work finishes.
	        var project = await RevitTaskScheduler.Run(() => _projectService.OpenLocalOrServerModel(request));

	        return Ok(project);
        }

        /// <summary>
        ///		Open a Revit cloud project
        /// </summary>
        /// <param name="request">A cloud project request</param>
        /// <description>Open a Revit cloud project</description>
        [HttpPost]
        [Route("open-cloud")]
        public async System.Threading.Tasks.Task<IHttpActionResult> Open([FromBody]OpenCloudProjectRequest request)
        {
	        var project = await RevitTaskScheduler.Run(() => _projectService.OpenCloudModel(request));

	        return Ok(project);
        }

        /// <summary>
        ///		Save a Revit project
        /// </summary>
        /// <description>Save a Revit project</description>
        [HttpPost]
        [Route("save")]
        public async System.Threading.Tasks.Task<IHttpActionResult> Save()
        {
	        // Returns an empty 200 only after the scheduled save completes, and an exception from
	        // the save reaches the caller instead.
	        await RevitTaskScheduler.Run(() => _projectService.Save());

	        return Ok();
        }

        /// <summary>
        ///		Save a Revit project as a local or BIM 360 Team project
        /// </summary>
        /// <param name="request">A local or BIM 360 Team project request</param>
        /// <description>Save a Revit project</description>
        [HttpPost]
        [Route("save-as")]
        public async System.Threading.Tasks.Task<IHttpActionResult> Open([FromBody]SaveAsLocalOrServerProjectRequest request)
        {
	        // This overload shares the name Open with the open actions; the save-as route decides
	        // which action is called.
	        await RevitTaskScheduler.Run(() => _projectService.SaveAsLocalOrServerProject(request));

	        return Ok();
        }

        /// <summary>
        ///		Save a Revit project as a cloud project
        /// </summary>
        /// <param name="request">A cloud project request</param>
        /// <description>Save a Revit project</description>
        [HttpPost]
        [Route("save-as-cloud")]
        public async System.Threading.Tasks.Task<IHttpActionResult> Open([FromBody]SaveAsCloudProjectRequest request)
        {
	        // Same pattern as save-as, with a cloud request type; the route alone keeps it apart
	        // from the other Open overloads.
	        await RevitTaskScheduler.Run(() => _projectService.SaveAsCloudProject(request));

	        return Ok();
        }

        /// <summary>
        ///		Synchronize a Revit project with central
        /// </summary>
        /// <param name="request">A synchronize with central request</param>
        /// <description>Synchronize a Revit project with central</description>
        [HttpPost]
        [Route("sync-with-central")]
        public async System.Threading.Tasks.Task<IHttpActionResult> Open([FromBody]SyncWithCentralRequest request)
        {
	        // The response is sent only after the sync work on the scheduler has finished.
	        await RevitTaskScheduler.Run(() => _projectService.SyncWithCentral(request));

	        return Ok();
        }
    }
}
