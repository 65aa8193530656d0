/*
 * Serves Revit level operations under api/v1/levels: listing levels, creating a level, updating
 * it, setting one of its parameters, and deleting it. LevelService handles the level calls and
 * ParameterService handles the parameter update. Every call runs inside RevitTaskScheduler.Run and
 * is awaited before a 200 response is built. The controller holds no other state and applies no
 * checks beyond model binding, so rules such as required fields are left to the services.
 */
using System.ComponentModel.DataAnnotations;
using TELBEZO.Client.Shared.Models;
using TELBEZO.RET.BIMAutomation.Services;
using TELBEZO.RET.BIMAutomation.Shared.Levels;
using TELBEZO.RET.BIMAutomation.Shared.Models;
using Microsoft.AspNetCore.Mvc;

namespace TELBEZO.RET.BIMAutomation.Api.Controllers.v1;

/// <summary>
/// BIM API controller for revit levels.
/// </summary>
/// <response code="400">Swagger docs are missing for this error response type.
/// Please consult the BIM API documentation for more information about the <see cref="TelbezoApiError"/> type.</response>
[Route("api/v1/levels")]
[Produces("application/json")]
[ProducesErrorResponseType(typeof(TelbezoApiError))]
public class LevelsController : Controller
{
    private readonly LevelService _levelService;
    private readonly ParameterService _parameterService;

    public LevelsController()
    {
        // The two services share App.RevitAddIn and are set once per controller instance.
        _levelService = new LevelService(App.RevitAddIn);
        _parameterService = new ParameterService(App.RevitAddIn);
    }

    /// <summary>
    /// Gets a collection of revit levels
    /// </summary>
    /// <param name="apiKey">
    /// The API key used to access this API.
    /// </param>
    [HttpGet]
    public async Task<ActionResult<IReadOnlyCollection<LevelDto>>> Get(
        [FromQuery] [Required] string apiKey)
    {
        // The service result is returned as it is, without filtering or ordering here.
        var levels = await RevitTaskScheduler.Run(() => _levelService.GetAll());

        return Ok(levels);
    }

    /// <summary>
    /// Creates a revit level
    /// </summary>
    /// <remarks>
    ///* The name and elevation are required. If the name is already used then the
    ///returned level name will have a numerical suffix.
    ///* The generate view parameter is optional. Defaults to false.
    ///</remarks>
    /// <param name="apiKey">
    /// The API key used to access this API.
    /// </param>
    [HttpPost]
    public async Task<ActionResult<LevelDto>> Create(
        [FromQuery] [Required] string apiKey,
        [FromBody] CreateLevelRequest request)
    {
        // Name and elevation are not checked in this method. The controller returns the level the
        // service creates, and the name on that level is the one to rely on afterwards.
        var level = await RevitTaskScheduler.Run(() => _levelService.Create(request));

        return Ok(level);
    }

    /// <summary>
    /// Update a revit level
    /// </summary>
    /// <param name="apiKey">
    /// The API key used to access this API.
    /// </param>
    /// <param name="id">Revit Level Id</param>
    /// <param name="request">Request object</param>
    /// <response code="200">Level successfully updated</response>
    [HttpPut("{id:long}")]
    public async Task<IActionResult> Update([FromQuery] [Required] string apiKey,
        [FromRoute] long id,
        [FromBody] UpdateLevelRequest request)
    {
        // Only success or an exception comes out of this call, so the response has no body, and a
        // failure surfaces through the await before Ok is reached.
        await RevitTaskScheduler.Run(() => _levelService.Update(id, request));

        return Ok();
    }

    /// <summary>
    /// Updates Parameters on an existing revit level.
    /// </summary>
    /// <param name="apiKey">
    /// The API key used to access this API.
    /// </param>
    /// <param name="levelId">Revit Level Id to update the parameter.</param>
    /// <param name="parameterId">Revit Parameter Id to update.</param>
    /// <param name="request">Parameter update request object.</param>
    [HttpPut("{levelId:long}/parameters/{parameterId:long}")]
    public async Task<ActionResult<bool>> UpdateParameter(
        [FromQuery] [Required] string apiKey,
        [FromRoute] long levelId,
        [FromRoute] long parameterId,
        [FromBody] UpdateParameterRequest request)
    {
        // This calls the same ParameterService.Update that ElementsController uses, with the level
        // id in place of an element id. As there, a false result still comes back with status 200,
        // so callers must check the body.
        var isSuccessful =
            await RevitTaskScheduler.Run(() => _parameterService.Update(
                levelId,
                parameterId,
                request));

        return Ok(isSuccessful);
    }

    /// <summary>
    /// Delete a revit level
    /// </summary>
    /// <param name="apiKey">
    /// The API key used to access this API.
    /// </param>
    /// <param name="id">Revit Level Id</param>
    /// <response code="200">Element successfully updated</response>
    [HttpDelete("{id:long}")]
    public async Task<IActionResult> Delete(
        [FromQuery] [Required] string apiKey,
        [FromRoute] long id)
    {
        // The delete has fully completed when Ok is returned, and the response has no body.
        await RevitTaskScheduler.Run(() => _levelService.Delete(id));

        return Ok();
    }
}
