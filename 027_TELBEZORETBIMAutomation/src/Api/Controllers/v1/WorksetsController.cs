/*
 * Serves worksets over HTTP: list, create, update, delete and set the active one, each by handing
 * a WorksetService call to RevitTaskScheduler.Run and awaiting it. ValidateApiKeyFilterAttribute
 * runs before every action, and the apiKey parameters exist only for binding; the actions ignore
 * them.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using TELBEZO.Client.Shared.Models;
using TELBEZO.RET.BIMAutomation.Api.Attributes;
using TELBEZO.RET.BIMAutomation.Api.Helpers;
using TELBEZO.RET.BIMAutomation.Services;
using TELBEZO.RET.BIMAutomation.Shared.Worksets;
using Microsoft.AspNetCore.Mvc;

namespace TELBEZO.RET.BIMAutomation.Api.Controllers.v1;

[Route("api/v1/worksets")]
[Produces("application/json")]
[ProducesErrorResponseType(typeof(TelbezoApiError))]
[TypeFilter(typeof(ValidateApiKeyFilterAttribute))]
public class WorksetsController : Controller
{
    private readonly WorksetService _worksetService;

    public WorksetsController()
    {
        // Constructed from App.RevitAddIn whenever a controller instance is created.
        _worksetService = new WorksetService(App.RevitAddIn);
    }

    [HttpGet("")]
    public async Task<ActionResult<IReadOnlyCollection<WorksetDto>>> Get(
        [FromQuery][Required] string apiKey)
    {
        var result = await RevitTaskScheduler.Run(() =>
        {
            // Unlike the other services, this list call is named Get.
            return _worksetService.Get();
        });

        return Ok(result);
    }

    [HttpPost("")]
    public async Task<ActionResult<WorksetDto>> Create(
        [FromQuery][Required] string apiKey,
        [FromBody] CreateWorksetRequest request)
    {
        var result = await RevitTaskScheduler.Run(() =>
        {
            return _worksetService.Create(request);
        });

        return Ok(result);
    }

    /// <summary>
    /// Update endpoint despite the Create name; the PUT verb and id route separate it from the POST
    /// Create.
    /// </summary>
    [HttpPut("{id:long}")]
    public async Task<IActionResult> Create(
        [FromQuery][Required] string apiKey,
        [FromRoute] long id,
        [FromBody] UpdateWorksetRequest request)
    {
        await RevitTaskScheduler.Run(() =>
        {
            _worksetService.Update(id, request);
        });

        return Ok();
    }

    [HttpDelete("{id:long}")]
    public async Task<IActionResult> Delete(
        [FromQuery][Required] string apiKey,
        [FromRoute] long id)
    {
        await RevitTaskScheduler.Run(() =>
        {
            _worksetService.Delete(id);
        });

        return Ok();
    }

    /// <summary>
    /// PUT with no body: the route id alone picks the workset to activate, and the response is an
    /// empty 200.
    /// </summary>
    [HttpPut("{id:long}/activate")]
    public async Task<IActionResult> SetActive(
        [FromQuery][Required] string apiKey,
        [FromRoute] long id)
    {
        await RevitTaskScheduler.Run(() =>
        {
            _worksetService.SetActive(id);
        });

        return Ok();
    }
}
