/*
 * Exposes Revit element operations over HTTP under api/v1/elements: reading one element or all
 * elements of a category, changing an element's family type, updating one of its parameters,
 * deleting an element and copying one. Every action hands its work to ElementService or
 * ParameterService inside RevitTaskScheduler.Run, awaits that task and wraps the outcome in a 200
 * response. The controller keeps no state beyond the two services, and it applies no checks of its
 * own beyond model binding.
 */
using System.ComponentModel.DataAnnotations;
using TELBEZO.Client.Shared.Models;
using TELBEZO.RET.BIMAutomation.Services;
using TELBEZO.RET.BIMAutomation.Shared.Models;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;

namespace TELBEZO.RET.BIMAutomation.Api.Controllers.v1;

/// <summary>
/// BIM API controller for revit elements.
/// </summary>
/// <response code="400">Swagger docs are missing for this error response type.
/// Please consult the BIM API documentation for more information about the <see cref="TelbezoApiError"/> type.</response>
[Route("api/v1/elements")]
[Produces("application/json")]
[ProducesErrorResponseType(typeof(TelbezoApiError))]
public class ElementsController : ControllerBase
{
    /// <summary>
    /// Both services wrap the same App.RevitAddIn, and both are read-only after construction.
    /// </summary>
    private readonly ElementService _elementService;
    private readonly ParameterService _parameterService;

    /// <summary>
    /// ASP.NET Core creates a controller for each request by default, so each request gets fresh
    /// service objects over the shared add-in.
    /// </summary>
    public ElementsController()
    {
        _elementService = new ElementService(App.RevitAddIn);
        _parameterService = new ParameterService(App.RevitAddIn);
    }

    /// <summary>
    /// Gets a revit element based off it's id.
    /// </summary>
    /// <param name="apiKey">
    /// The API key used to access this API.
    /// </param>
    /// <param name="id">Revit Element Id</param>
    /// <returns>Revit Element</returns>
    [HttpGet("{id:long}")]
    [ProducesResponseType(200)]
    [ProducesResponseType(404)]
    public async Task<ActionResult<ElementInstanceDto>> GetById(
        [FromQuery] [Required] string apiKey,
        [FromRoute] long id)
    {
        // The lookup runs through RevitTaskScheduler instead of directly on the request thread.
        // The controller does not inspect the result; whatever the service returns is wrapped in
        // Ok.
        var element =
            await RevitTaskScheduler.Run(() => _elementService.Get(id));

        return Ok(element);
    }

    /// <summary>
    /// Gets all revit elements from the Revit server.
    /// </summary>
    /// <param name="apiKey">
    /// The API key used to access this API.
    /// </param>
    /// <returns>Revit Elements</returns>
    [HttpGet]
    [ProducesResponseType(200)]
    public async Task<ActionResult<IReadOnlyCollection<ElementInstanceDto>>>
        GetAll(
            [FromQuery] [Required] string apiKey,
            [FromQuery] [Required] long categoryId,
            [FromQuery] bool includeParameters = true,
            [FromQuery] bool includeType = true,
            [FromQuery] bool includeFamily = true)
    {
        // The three include flags default to true when they are left out of the query. A request
        // that gives only apiKey and categoryId therefore asks the service for parameters, type
        // and family data together. The flags are passed on in the same order they are declared.
        var elements =
            await RevitTaskScheduler.Run(() => _elementService.GetAll(
                categoryId,
                includeParameters,
                includeType,
                includeFamily));

        return Ok(elements);
    }

    /// <summary>
    /// Changes a revit elements family type.
    /// </summary>
    /// <param name="apiKey">
    /// The API key used to access this API.
    /// </param>
    /// <param name="id">Revit Element Id to change type.</param>
    /// <param name="request">Request to change element type.</param>
    [HttpPut]
    [Route("{id:long}/type")]
    public async Task<ActionResult> ChangeFamilyType(
        [FromQuery] [Required] string apiKey,
        [FromRoute] long id,
        [FromBody] ChangeElementTypeRequest request)
    {
        // The response has no body, so a 200 only means the scheduled call finished without
        // throwing. An exception from the service surfaces from the await, and Ok is never
        // reached.
        await RevitTaskScheduler.Run(() =>
            _elementService.ChangeFamilyType(id, request));

        return Ok();
    }

    /// <summary>
    /// Updates Parameters on an existing revit element.
    /// </summary>
    /// <param name="apiKey">
    /// The API key used to access this API.
    /// </param>
    /// <param name="elementId">Revit Element Id to update the parameter.</param>
    /// <param name="parameterId">Revit Parameter Id to update.</param>
    /// <param name="request">Parameter update request object.</param>
    [HttpPut("{elementId:long}/parameters/{parameterId:long}")]
    public async Task<ActionResult<bool>> UpdateParameter(
        [FromQuery] [Required] string apiKey,
        [FromRoute] long elementId,
        [FromRoute] long parameterId,
        [FromBody] UpdateParameterRequest request)
    {
        // The service's boolean becomes the body, and the status is 200 whether it is true or
        // false. A caller must read the body, not the status, to learn whether the parameter
        // changed.
        var isSuccessful =
            await RevitTaskScheduler.Run(() => _parameterService.Update(
                elementId,
                parameterId,
                request));

        return Ok(isSuccessful);
    }

    /// <summary>
    /// Delete a revit element
    /// </summary>
    /// <param name="apiKey">
    /// The API key used to access this API.
    /// </param>
    /// <param name="id">Revit Element Id</param>
    /// <response code="200">Element successfully updated</response>
    [HttpDelete("{id:long}")]
    public async Task<IActionResult> Delete([FromQuery] [Required] string apiKey,
        [FromRoute] long id)
    {
        // Ok is reached only after the scheduled delete has completed. If the service throws, the
        // exception leaves through the await instead.
        await RevitTaskScheduler.Run(() => _elementService.Delete(id));

        return Ok();
    }

    /// <summary>
    /// Copy a Revit element
    /// </summary>
    /// <param name="apiKey">
    /// The API key used to access this API.
    /// </param>
    /// <param name="request">
    /// The backing object that defines the element to copy and where.
    /// </param>
    [HttpPost("copy")]
    public async Task<ActionResult<CopyElementResponse>> CopyAsync(
        [FromQuery] [Required] string apiKey,
        [FromBody] CopyElementRequest request)
    {
        // The request is passed to the service as it is, and the service's result becomes the
        // response body unchanged.
        var element = await RevitTaskScheduler.Run(() => _elementService.Copy(request));

        return Ok(element);
    }
}
