/*
 * Reads and changes Revit views via ViewService: listing floor plans and 3D views, listing view
 * templates, creating floor plan or 3D views, and updating or deleting by id. Each action awaits
 * its service call through RevitTaskScheduler.Run and returns 200 with the result or an empty
 * body, after ValidateApiKeyFilterAttribute has accepted the apiKey query parameter.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using TELBEZO.Client.Shared.Models;
using TELBEZO.RET.BIMAutomation.Api.Attributes;
using TELBEZO.RET.BIMAutomation.Api.Helpers;
using TELBEZO.RET.BIMAutomation.Services;
using TELBEZO.RET.BIMAutomation.Shared.Views;
using Microsoft.AspNetCore.Mvc;

namespace TELBEZO.RET.BIMAutomation.Api.Controllers.v1;

[Route("api/v1/views")]
[Produces("application/json")]
[ProducesErrorResponseType(typeof(TelbezoApiError))]
[TypeFilter(typeof(ValidateApiKeyFilterAttribute))]
public class ViewsController : Controller
{
    private readonly ViewService _viewService;

    public ViewsController()
    {
        // Created from App.RevitAddIn per controller instance, not resolved from dependency
        // injection.
        _viewService = new ViewService(App.RevitAddIn);
    }

    [HttpGet("")]
    public async Task<ActionResult<IReadOnlyCollection<ViewDto>>> Get(
        [FromQuery][Required] string apiKey)
    {
        // Only floor plans and 3D views are listed here; templates come from the templates route.
        var result = await RevitTaskScheduler.Run(() =>
        {
            return _viewService.GetAllFloorPlansAndThreeDViews();
        });

        return Ok(result);
    }

    [HttpGet("templates")]
    public async Task<ActionResult<IReadOnlyCollection<ViewDto>>> GetViewTemplates(
        [FromQuery][Required] string apiKey)
    {
        var result = await RevitTaskScheduler.Run(() =>
        {
            return _viewService.GetAllViewTemplates();
        });

        return Ok(result);
    }

    /// <summary>
    /// Both creation actions are named Create; the floor-plan and 3D routes and their request types
    /// keep them distinct.
    /// </summary>
    [HttpPost("floor-plan")]
    public async Task<ActionResult<ViewDto>> Create(
        [FromQuery][Required] string apiKey,
        [FromBody] CreateFloorPlanViewRequest request)
    {
        var result = await RevitTaskScheduler.Run(() =>
        {
            return _viewService.CreateFloorPlanView(request);
        });

        return Ok(result);
    }


    [HttpPost("3D")]
    public async Task<ActionResult<ViewDto>> Create(
        [FromQuery][Required] string apiKey,
        [FromBody] Create3DViewRequest request)
    {
        // The created 3D view comes back as a ViewDto, the same shape as the floor plan result.
        var result = await RevitTaskScheduler.Run(() =>
        {
            return _viewService.Create3DView(request);
        });

        return Ok(result);
    }

    [HttpPut("{id:long}")]
    public async Task<IActionResult> Update(
        [FromQuery][Required] string apiKey,
        [FromRoute] long id,
        [FromBody] UpdateViewRequest request)
    {
        await RevitTaskScheduler.Run(() =>
        {
            _viewService.Update(id, request);
        });

        return Ok();
    }

    /// <summary>
    /// Deletes by element id from the route; no body is read.
    /// </summary>
    [HttpDelete("{id:long}")]
    public async Task<IActionResult> Delete(
        [FromQuery][Required] string apiKey,
        [FromRoute] long id)
    {
        await RevitTaskScheduler.Run(() =>
        {
            _viewService.Delete(id);
        });

        return Ok();
    }
}
