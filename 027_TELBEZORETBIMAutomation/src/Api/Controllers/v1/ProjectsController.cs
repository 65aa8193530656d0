/*
 * Serves operations on open Revit projects under api/v1/projects: listing them, reading the active
 * one, opening local, server or cloud models, saving, saving as a new local, server or cloud
 * project, syncing with central, and enabling worksharing. Each action makes one ProjectService
 * call inside RevitTaskScheduler.Run and waits for it to finish. Reads and opens return the
 * service's project data. Saves, syncs and enabling worksharing return an empty 200 once the call
 * completes, and an exception from the service passes out through the await. The controller adds
 * no checks of its own.
 */
using System.ComponentModel.DataAnnotations;
using TELBEZO.Client.Shared.Models;
using TELBEZO.RET.BIMAutomation.Services;
using TELBEZO.RET.BIMAutomation.Shared.Projects;
using Microsoft.AspNetCore.Mvc;

namespace TELBEZO.RET.BIMAutomation.Api.Controllers.v1;

/// <summary>
/// BIM API controller for revit projects.
/// </summary>
/// <response code="400">Swagger docs are missing for this error response type.
/// Please consult the BIM API documentation for more information about the <see cref="TelbezoApiError"/> type.</response>
[Route("api/v1/projects")]
[Produces("application/json")]
[ProducesErrorResponseType(typeof(TelbezoApiError))]
public class ProjectsController : Controller
{
    private readonly ProjectService _projectService;

    public ProjectsController()
    {
        // The one ProjectService wraps App.RevitAddIn and is fixed for the life of this controller
        // instance.
        _projectService = new ProjectService(App.RevitAddIn);
    }
        
    /// <summary>
    /// Get a collection of all open revit projects
    /// </summary>
    /// <param name="apiKey">
    /// The API key used to access this API.
    /// </param>
    [HttpGet]
    public async Task<ActionResult<IReadOnlyCollection<RevitProjectDto>>> GetAll(
        [FromQuery] [Required] string apiKey)
    {
        // The service's GetDocuments result is sent back unchanged as the list of projects.
        var projects = await RevitTaskScheduler.Run(() => _projectService.GetDocuments());
        return Ok(projects);
    }

    /// <summary>
    /// Get the current active project.
    /// </summary>
    /// <param name="apiKey">
    /// The API key used to access this API.
    /// </param>
    [HttpGet("active")]
    public async Task<ActionResult<RevitProjectDto>> GetActive([FromQuery] [Required] string apiKey)
    {
        // The active project comes only from the service. The controller neither checks whether
        // one exists nor changes the result.
        var activeProject = await RevitTaskScheduler.Run(() => _projectService.GetActive());
        return Ok(activeProject);
    }

    /// <summary>
    /// Open a revit project
    /// </summary>
    /// <param name="apiKey">
    /// The API key used to access this API.
    /// </param>
    /// <param name="request">Request object to open the requested project.</param>
    [HttpPost("open")]
    public async Task<ActionResult<RevitProjectDto>> Open(
        [FromQuery] [Required] string apiKey,
        [FromBody] OpenLocalOrServerProjectRequest request)
    {
        // This Open handles local and server models. Routing separates it from the cloud overload
        // below by the open and open-cloud paths, since both share one name and differ only in the
        // request body type.
        var project =
            await RevitTaskScheduler.Run(() => _projectService.OpenLocalOrServerModel(request));

        return Ok(project);
    }

    /// <summary>
    /// Open a cloud revit project
    /// </summary>
    /// <param name="apiKey">
    /// The API key used to access this API.
    /// </param>
    /// <param name="request">Request object to open the requested project.</param>
    [HttpPost("open-cloud")]
    public async Task<ActionResult<RevitProjectDto>> Open(
        [FromQuery] [Required] string apiKey,
        [FromBody] OpenCloudProjectRequest request)
    {
        // Cloud models use a separate request type and a separate service method, OpenCloudModel.
        // The opened project is returned to the caller as in the local case.
        var project =
            await RevitTaskScheduler.Run(() => _projectService.OpenCloudModel(request));

        return Ok(project);
    }

    /// <summary>
    /// Save the current revit project
    /// </summary>
    /// <param name="apiKey">
    /// The API key used to access this API.
    /// </param>
    [HttpPost("save")]
    public async Task<IActionResult> Save([FromQuery] [Required] string apiKey)
    {
        // Save takes no arguments, so which document it writes is decided entirely by the service.
        await RevitTaskScheduler.Run(() => _projectService.Save());
        return Ok();
    }

    /// <summary>
    /// Save and create a Revit project
    /// </summary>
    /// <param name="apiKey">
    /// The API key used to access this API.
    /// </param>
    /// <param name="request">Request object to save the current project as local or server.</param>
    [HttpPost("save-as")]
    public async Task<IActionResult> SaveAsLocal(
        [FromQuery] [Required] string apiKey,
        [FromBody] SaveAsLocalOrServerProjectRequest request)
    {
        // Local and server targets share this one action and one request type, and the service
        // decides between them from the request.
        await RevitTaskScheduler.Run(() => 
            _projectService.SaveAsLocalOrServerProject(request));

        return Ok();
    }

    /// <summary>
    /// Save and create a Revit project
    /// </summary>
    /// <param name="apiKey">
    /// The API key used to access this API.
    /// </param>
    /// <param name="request">Request object to save the current project as cloud.</param>
    [HttpPost("save-as-cloud")]
    public async Task<IActionResult> SaveAsCloud(
        [FromQuery] [Required] string apiKey,
        [FromBody] SaveAsCloudProjectRequest request)
    {
        // Cloud targets have their own route, request type and service method. Like the local
        // form, this returns an empty 200 once saving finishes.
        await RevitTaskScheduler.Run(() =>
            _projectService.SaveAsCloudProject(request));

        return Ok();
    }

    /// <summary>
    /// Syncs with the central project for a worksharing enabled project.
    /// </summary>
    /// <param name="apiKey">
    /// The API key used to access this API.
    /// </param>
    /// <param name="request">Request object to sync with central.</param>
    [HttpPost("sync-with-central")]
    public async Task<IActionResult> SyncWithCentral(
        [FromQuery] [Required] string apiKey,
        [FromBody] SyncWithCentralRequest request)
    {
        // The request is passed through without checks. A 200 is returned only after the sync call
        // returns without throwing.
        await RevitTaskScheduler.Run(() => 
            _projectService.SyncWithCentral(request));

        return Ok();
    }

    /// <summary>
    /// Enable work sharing for the current project.
    /// </summary>
    /// <param name="apiKey">
    /// The API key used to access this API.
    /// </param>
    [HttpPost("enable-worksharing")]
    public async Task<IActionResult> EnableWorksharing([FromQuery] [Required] string apiKey)
    {
        // No request body is needed. The service acts on whatever project it treats as current.
        await RevitTaskScheduler.Run(() => _projectService.EnableWorksharing());

        return Ok();
    }
}
