/*
 * Lists, copies and deletes scope boxes through ScopeBoxService, each call run via
 * RevitTaskScheduler.Run behind the API-key filter. The apiKey parameters are not read in the
 * actions; the filter takes the key from the query string.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using TELBEZO.Client.Shared.Models;
using TELBEZO.RET.BIMAutomation.Api.Attributes;
using TELBEZO.RET.BIMAutomation.Api.Helpers;
using TELBEZO.RET.BIMAutomation.Services;
using TELBEZO.RET.BIMAutomation.Shared.ScopeBoxes;
using Microsoft.AspNetCore.Mvc;

namespace TELBEZO.RET.BIMAutomation.Api.Controllers.v1;

[Route("api/v1/scope-boxes")]
[Produces("application/json")]
[ProducesErrorResponseType(typeof(TelbezoApiError))]
[TypeFilter(typeof(ValidateApiKeyFilterAttribute))]
public class ScopeBoxesController : Controller
{
    private readonly ScopeBoxService _scopeBoxService;

    public ScopeBoxesController()
    {
        // Service created from App.RevitAddIn for each controller instance.
        _scopeBoxService = new ScopeBoxService(App.RevitAddIn);
    }

    [HttpGet("")]
    public async Task<ActionResult<IReadOnlyCollection<ScopeBoxDto>>> Get(
        [FromQuery][Required] string apiKey)
    {
        var result = await RevitTaskScheduler.Run(() =>
        {
            return _scopeBoxService.GetAll();
        });

        return Ok(result);
    }

    /// <summary>
    /// Named Create, but it copies the scope box with the route id using the request body and
    /// returns an empty 200.
    /// </summary>
    [HttpPost("{id:long}/copy")]
    public async Task<IActionResult> Create(
        [FromQuery][Required] string apiKey,
        [FromRoute] long id,
        [FromBody] CopyScopeBoxRequest request)
    {
        await RevitTaskScheduler.Run(() =>
        {
            _scopeBoxService.Copy(id, request);
        });

        return Ok();
    }

    [HttpDelete("{id:long}")]
    public async Task<IActionResult> Delete(
        [FromQuery][Required] string apiKey,
        [FromRoute] long id)
    {
        // The id comes from the route, where the long constraint keeps non-numeric ids from
        // matching this action.
        await RevitTaskScheduler.Run(() =>
        {
            _scopeBoxService.Delete(id);
        });

        return Ok();
    }
}
