/*
 * Manages sheets through SheetService: list, create, update, delete, and place a view on a sheet.
 * Every action awaits its service call through RevitTaskScheduler.Run before answering 200. The
 * class-level ValidateApiKeyFilterAttribute runs first, so an unauthorised request never reaches
 * the service.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using TELBEZO.Client.Shared.Models;
using TELBEZO.RET.BIMAutomation.Api.Attributes;
using TELBEZO.RET.BIMAutomation.Api.Helpers;
using TELBEZO.RET.BIMAutomation.Services;
using TELBEZO.RET.BIMAutomation.Shared.Sheets;
using Microsoft.AspNetCore.Mvc;

namespace TELBEZO.RET.BIMAutomation.Api.Controllers.v1;

[Route("api/v1/sheets")]
[Produces("application/json")]
[ProducesErrorResponseType(typeof(TelbezoApiError))]
[TypeFilter(typeof(ValidateApiKeyFilterAttribute))]
public class SheetsController : Controller
{
    private readonly SheetService _sheetService;

    public SheetsController()
    {
        // Bound to App.RevitAddIn at construction for each controller instance.
        _sheetService = new SheetService(App.RevitAddIn);
    }

    [HttpGet("")]
    public async Task<ActionResult<IReadOnlyCollection<SheetDto>>> Get(
        [FromQuery][Required] string apiKey)
    {
        var result = await RevitTaskScheduler.Run(() =>
        {
            return _sheetService.GetAll();
        });

        return Ok(result);
    }

    /// <summary>
    /// Returns the created sheet exactly as SheetService.Create produces it.
    /// </summary>
    [HttpPost("")]
    public async Task<ActionResult<SheetDto>> Create(
        [FromQuery][Required] string apiKey,
        [FromBody] CreateSheetRequest request)
    {
        var result = await RevitTaskScheduler.Run(() =>
        {
            return _sheetService.Create(request);
        });

        return Ok(result);
    }

    /// <summary>
    /// Updates the sheet with the route id; three actions share the name Create and are told apart
    /// by HTTP verb and route.
    /// </summary>
    [HttpPut("{id:long}")]
    public async Task<IActionResult> Create(
        [FromQuery][Required] string apiKey,
        [FromRoute] long id,
        [FromBody] UpdateSheetRequest request)
    {
        await RevitTaskScheduler.Run(() =>
        {
            _sheetService.Update(id, request);
        });

        return Ok();
    }

    /// <summary>
    /// Deletes the sheet with the route id; the verb and route attributes are split here but
    /// combine to DELETE api/v1/sheets/{id}.
    /// </summary>
    [HttpDelete]
    [Route("{id:long}")]
    public async Task<IActionResult> Create(
        [FromQuery][Required] string apiKey,
        [FromRoute] long id)
    {
        await RevitTaskScheduler.Run(() =>
        {
            _sheetService.Delete(id);
        });

        return Ok();
    }


    /// <summary>
    /// The view and the sheet used come only from the request body.
    /// </summary>
    [HttpPost("place-view")]
    public async Task<ActionResult> PlaceViewOnSheet(
        [FromQuery][Required] string apiKey,
        [FromBody] PlaceViewOnSheetRequest request)
    {
        await RevitTaskScheduler.Run(() =>
        {
            _sheetService.PlaceViewOnSheet(request);
        });

        return Ok();
    }
}
