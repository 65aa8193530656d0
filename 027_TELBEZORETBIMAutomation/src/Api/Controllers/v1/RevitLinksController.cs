/*
 * Exposes Revit link operations over HTTP: list, reload, reload from a request body, and delete by
 * element id. Each action hands its RevitLinkService call to RevitTaskScheduler.Run and awaits it,
 * then returns 200 with the result or an empty body. Access is gated by
 * ValidateApiKeyFilterAttribute, which TypeFilter builds with its IMemoryCache and validator taken
 * from dependency injection.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using TELBEZO.Client.Shared.Models;
using TELBEZO.RET.BIMAutomation.Api.Attributes;
using TELBEZO.RET.BIMAutomation.Api.Helpers;
using TELBEZO.RET.BIMAutomation.Services;
using TELBEZO.RET.BIMAutomation.Shared.RevitLinks;
using Microsoft.AspNetCore.Mvc;

namespace TELBEZO.RET.BIMAutomation.Api.Controllers.v1;

[Route("api/v1/revit-links")]
[Produces("application/json")]
[ProducesErrorResponseType(typeof(TelbezoApiError))]
[TypeFilter(typeof(ValidateApiKeyFilterAttribute))]
public class RevitLinksController : Controller
{
    private readonly RevitLinkService _revitLinkService;

    public RevitLinksController()
    {
        // Built for each controller instance from the shared App.RevitAddIn rather than injected.
        _revitLinkService = new RevitLinkService(App.RevitAddIn);
    }


    [HttpGet("")]
    public async Task<ActionResult<IReadOnlyCollection<RevitLinkDto>>> Get(
        [FromQuery][Required] string apiKey)
    {
        var result = await RevitTaskScheduler.Run(() =>
        {
            return _revitLinkService.GetAll();
        });

        return Ok(result);
    }

    [HttpPost("{id:long}/reload")]
    public async Task<IActionResult> Reload(
        [FromQuery][Required] string apiKey,
        [FromRoute] long id)
    {
        await RevitTaskScheduler.Run(() =>
        {
            _revitLinkService.Reload(id);
        });

        return Ok();
    }

    /// <summary>
    /// Overloads the other Reload; the load-from route and the request body keep the two apart.
    /// </summary>
    [HttpPost("{id:long}/load-from")]
    public async Task<ActionResult<RevitLinkLoadResult>> Reload(
        [FromQuery][Required] string apiKey,
        [FromRoute] long id,
        [FromBody] RevitLinkLoadFromRequest request)
    {
        var result = await RevitTaskScheduler.Run(() =>
        {
            return _revitLinkService.ReloadFrom(id, request);
        });

        return Ok(result);
    }

    [HttpDelete("{id:long}")]
    public async Task<IActionResult> Delete([FromQuery][Required] string apiKey,
        [FromRoute] long id)
    {
        await RevitTaskScheduler.Run(() =>
        {
            _revitLinkService.Delete(id);
        });

        return Ok();
    }
}
